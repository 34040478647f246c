/*
 * Validates two linked values. Each item's own rules run first, and the pair rules in Validations,
 * such as MatchPairValidationRule, run only when both items pass. IsValid is true only when both
 * items and all pair rules pass.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CyroVel.Validators
{
    /// <summary>
    /// Two values entered together, such as a password and its repetition. Each item has its own
    /// rules; the rules in Validations check the pair as a whole.
    /// </summary>
    public class ValidatablePair<T> : IValidatable<ValidatablePair<T>>
    {
        private List<string> errors = new List<string>();
        private bool isValid = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public ValidatableObject<T> Item1 { get; set; } = new ValidatableObject<T>();

        public ValidatableObject<T> Item2 { get; set; } = new ValidatableObject<T>();

        public List<IValidationRule<ValidatablePair<T>>> Validations { get; } = new List<IValidationRule<ValidatablePair<T>>>();

        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Errors))); }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsValid))); }
        }

        public bool Validate()
        {
            // Both items are validated up front rather than inside a short-circuiting &&, so each
            // item's Errors is refreshed even when the other item fails.
            bool item1IsValid = Item1.Validate();
            bool item2IsValid = Item2.Validate();
            // If an item fails, the pair's Errors becomes empty and the messages stay in each
            // item's own Errors.
            Errors = item1IsValid && item2IsValid
                ? Validations.Where(v => !v.Check(this)).Select(v => v.ValidationMessage).ToList()
                : new List<string>();
            IsValid = item1IsValid && item2IsValid && Errors.Count == 0;
            return IsValid;
        }
    }
}
