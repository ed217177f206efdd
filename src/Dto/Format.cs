/*
 * Enumerates formats with explicit, non-contiguous values: Unknown is 0, indoor and outdoor
 * combinations take 1–3, transparent indoor 7, and rental variants 11–13.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorraLia.Display.Dto
{

    [Serializable]
    public enum Format
    {
        Unknown = 0,
        Indoor = 1,
        Outdoor = 2,
        Indoor_Outdoor = 3,

        Indoor_Transparent = 7,

        Rental_Indoor = 11,

        Rental_Outdoor = 12,
        Rental_Indoor_Outdoor = 13

        
    }

}
