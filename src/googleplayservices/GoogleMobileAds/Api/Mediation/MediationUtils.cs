using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum type matching Android's Gender enum.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
