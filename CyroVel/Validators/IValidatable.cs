/*
 * Declares an observable value with a rule list, collected error messages, a settable validity
 * flag and Validate.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace CyroVel.Validators
{
    public interface IValidatable<T> : INotifyPropertyChanged
    {
        List<IValidationRule<T>> Validations { get; }

        List<string> Errors { get; }

        bool IsValid { get; set; }

        bool Validate();
    }
}
