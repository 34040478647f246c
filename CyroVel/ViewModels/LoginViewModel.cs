/*
 * Builds the e-mail and code fields with their rules. IsEmailFieldValid and IsNameFieldValid run
 * those rules, fill each field's Errors for the view and return the result.
 */
using CyroVel.Validators;
using CyroVel.Validators.Rules;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Base of the login and password recovery view models: the e-mail field and the code (Name) field.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        public LoginViewModel()
        {
            Email = new ValidatableObject<string>();
            Name = new ValidatableObject<string>();
            Email.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Correo requerido" });
            // Rules run in order and each failing rule adds its message, so an empty or null
            // e-mail reports both "Correo requerido" and "Correo no válido".
            Email.Validations.Add(new IsValidEmailRule<string> { ValidationMessage = "Correo no válido" });
            Name.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Código requerido" });
        }

        public ValidatableObject<string> Email { get; set; }

        public ValidatableObject<string> Name { get; set; }

        public bool IsEmailFieldValid()
        {
            return Email.Validate();
        }

        public bool IsNameFieldValid()
        {
            return Name.Validate();
        }
    }
}
