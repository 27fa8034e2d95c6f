#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     The gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the zero value, so it is the default when nothing is set.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
