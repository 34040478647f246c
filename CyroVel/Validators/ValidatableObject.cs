/*
 * Holds a bound value together with its rules. Validate runs every rule in Validations against
 * Value, collects the messages of the failing rules into Errors and sets IsValid from whether that
 * list is empty. Each of these properties raises PropertyChanged, so bound views show the result.
 * Setting Value does not revalidate; the caller must call Validate.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CyroVel.Validators
{
    /// <summary>
    /// A value bound from a form field, with the rules it must pass and the messages of the rules it failed.
    /// </summary>
    public class ValidatableObject<T> : IValidatable<T>
    {
        private T value;
        private List<string> errors = new List<string>();
        private bool isValid = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public List<string> Errors
        {
            get { return errors; }
            set { errors = value; OnPropertyChanged(); }
        }

        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; OnPropertyChanged(); }
        }

        public T Value
        {
            get { return value; }
            set { this.value = value; OnPropertyChanged(); }
        }

        public bool Validate()
        {
            // An empty Validations list gives no errors, so the value counts as valid.
            Errors = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage).ToList();
            IsValid = Errors.Count == 0;
            return IsValid;
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
