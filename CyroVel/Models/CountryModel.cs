/*
 * A plain holder for a country name and its read-only collection of state names, kept intact for
 * the linker by Preserve.
 */
using System.Collections.Generic;
using Xamarin.Forms.Internals;

namespace CyroVel.Models
{
    /// <summary>
    /// Country model.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CountryModel
    {
        #region Properties

        public string Country { get; set; }

        public IReadOnlyCollection<string> States { get; set; }

        #endregion Properties
    }
}
