/*
 * Enumerates brands, with Unknown at 0 and the named brands numbered consecutively from 1000 to
 * 1005.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorraLia.Display.Dto
{

    [Serializable]
    public enum Brand
    {
        Unknown = 0,
        Retop = 1000,
        AuroLed = 1001,
        Bom = 1002,
        EsdLed = 1003,
        CltLed = 1004,
        Infiled = 1005
    }

}
