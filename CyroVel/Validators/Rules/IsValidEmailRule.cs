using System.Text.RegularExpressions;

namespace CyroVel.Validators.Rules
{
    /// <summary>
    /// Passes an address of the form name@domain.tld.
    /// </summary>
    public class IsValidEmailRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return value != null && Regex.IsMatch(value.ToString(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
