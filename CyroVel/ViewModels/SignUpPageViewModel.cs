/*
 * Holds the sign-up form state: a required name and a password pair whose two entries are each
 * required, alongside the Email inherited from LoginViewModel. The constructor creates the
 * validatable fields before attaching rules, because the rules are added to those objects'
 * Validations lists. SignUpCommand runs the validation of all three fields.
 */
using Xamarin.Forms;
using CyroVel.Models;
using CyroVel.Views;
using Newtonsoft.Json;
using CyroVel.Validators;
using CyroVel.Validators.Rules;

namespace CyroVel.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class SignUpPageViewModel : LoginViewModel
    {
        #region Fields

        private ValidatableObject<string> name;
        private ValidatablePair<string> password;
        #endregion


        public SignUpPageViewModel()
        {
            InitializeProperties();
            AddValidationRules();

            LoginCommand = new Command(LoginClicked);
            SignUpCommand = new Command(SignUpClicked);
        }

        #region Properties

   
        public ValidatableObject<string> Name
        {
            get { return name; }
            set
            {
                if (name == value)
                    return;
                SetProperty(ref name, value);
            }
        }
        public ValidatablePair<string> Password
        {
            get { return password; }
            set
            {
                if (password == value)
                    return;
                SetProperty(ref password, value);
            }
        }

        public Command LoginCommand { get; set; }
        public Command SignUpCommand { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// All three Validate calls run first and are combined afterwards, so every field is
        /// checked even when an earlier one fails; chaining them with &amp;&amp; would stop at the
        /// first failure.
        /// </summary>
        public bool AreFieldsValid()
        {
            bool isValidEmail = Email.Validate();
            bool isValidName = Name.Validate();
            bool isValidPassword = Password.Validate();

            return isValidPassword && isValidName && isValidEmail;
        }

      

        void InitializeProperties()
        {  
            Name = new ValidatableObject<string>();
            Password = new ValidatablePair<string>();
        }

        void AddValidationRules()
        {
            Name.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Nombre requerido" });
            // Each half of the pair gets its own required rule, with separate messages for the
            // password and its repeated entry.
            Password.Item1.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Contraseña requerida" });
            Password.Item2.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Escriba la contraseña otra vez" });
        }
        #endregion

        #region Commands

        private void LoginClicked(object obj)
        {

        }

        private void SignUpClicked(object obj)
        {
            AreFieldsValid();
        }
        #endregion
    }
}
