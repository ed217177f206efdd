/*
 * Enumerates maintenance access sides; Unknown is 0, and FrontAndRear is 3, the sum of Front and
 * Rear.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorraLia.Display.Dto
{

    [Serializable]
    public enum Maintenance
    {
        Unknown = 0,
        Front = 1,
        Rear = 2,
        FrontAndRear = 3
    }

}
