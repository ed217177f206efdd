/*
 * Enumerates LED package types, with Unknown at 0 and the kinds numbered 1 to 4.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorraLia.Display.Dto
{

    [Serializable]
    public enum LedType
    {
        Unknown = 0,
        DIP = 1,
        SMD = 2,
        HP = 3,
        COB = 4
    }

}
