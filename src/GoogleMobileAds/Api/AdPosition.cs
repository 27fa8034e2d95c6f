#region

using UnityEngine;

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     The possible positions for a banner ad.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The order sets the underlying int values; reordering changes what any stored or
        /// serialized value refers to.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
