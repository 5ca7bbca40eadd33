// Stand-in for the device library's channel counts: how many analog inputs, analog outputs,
// digital inputs, digital outputs and counters each module has (its published counts; 0 for a
// kind it lacks).
using System.Collections.Generic;

namespace Advantech.Adam
{
    internal static class ModuleChannels
    {
        public const int AI = 0, AO = 1, DI = 2, DO = 3, CNT = 4;

        // AI, AO, DI, DO, counters; a module not listed has none.
        private static readonly Dictionary<object, int[]> s_counts = new Dictionary<object, int[]>
        {
            { Adam4000Type.Adam4011, new int[] { 1, 0, 2, 2, 0 } },
            { Adam4000Type.Adam4011D, new int[] { 1, 0, 1, 2, 0 } },
            { Adam4000Type.Adam4012, new int[] { 1, 0, 1, 2, 0 } },
            { Adam4000Type.Adam4013, new int[] { 1, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4015, new int[] { 6, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4015T, new int[] { 6, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4016, new int[] { 1, 1, 0, 4, 0 } },
            { Adam4000Type.Adam4017, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4017P, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4018, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4018P, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4018M, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4019, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4019P, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4021, new int[] { 0, 1, 0, 0, 0 } },
            { Adam4000Type.Adam4024, new int[] { 0, 4, 4, 0, 0 } },
            { Adam4000Type.Adam4050, new int[] { 0, 0, 7, 8, 0 } },
            { Adam4000Type.Adam4051, new int[] { 0, 0, 16, 0, 0 } },
            { Adam4000Type.Adam4052, new int[] { 0, 0, 8, 0, 0 } },
            { Adam4000Type.Adam4053, new int[] { 0, 0, 16, 0, 0 } },
            { Adam4000Type.Adam4055, new int[] { 0, 0, 8, 8, 0 } },
            { Adam4000Type.Adam4056S, new int[] { 0, 0, 0, 12, 0 } },
            { Adam4000Type.Adam4056SO, new int[] { 0, 0, 0, 12, 0 } },
            { Adam4000Type.Adam4060, new int[] { 0, 0, 0, 4, 0 } },
            { Adam4000Type.Adam4068, new int[] { 0, 0, 0, 8, 0 } },
            { Adam4000Type.Adam4069, new int[] { 0, 0, 0, 8, 0 } },
            { Adam4000Type.Adam4080, new int[] { 0, 0, 0, 0, 2 } },
            { Adam4000Type.Adam4080D, new int[] { 0, 0, 0, 0, 2 } },
            { Adam4000Type.Adam4117, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4118, new int[] { 8, 0, 0, 0, 0 } },
            { Adam4000Type.Adam4150, new int[] { 0, 0, 7, 8, 0 } },
            { Adam4000Type.Adam4168, new int[] { 0, 0, 0, 8, 0 } },

            { Adam5000Type.Adam5013, new int[] { 3, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5017, new int[] { 8, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5017H, new int[] { 8, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5017P, new int[] { 8, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5017UH, new int[] { 8, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5018, new int[] { 7, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5018P, new int[] { 7, 0, 0, 0, 0 } },
            { Adam5000Type.Adam5024, new int[] { 0, 4, 0, 0, 0 } },
            // Each of the 16 channels is an input or an output as wired; counted once, as inputs.
            { Adam5000Type.Adam5050, new int[] { 0, 0, 16, 0, 0 } },
            { Adam5000Type.Adam5051, new int[] { 0, 0, 16, 0, 0 } },
            { Adam5000Type.Adam5052, new int[] { 0, 0, 8, 0, 0 } },
            { Adam5000Type.Adam5055, new int[] { 0, 0, 8, 8, 0 } },
            { Adam5000Type.Adam5056, new int[] { 0, 0, 0, 16, 0 } },
            { Adam5000Type.Adam5060, new int[] { 0, 0, 0, 6, 0 } },
            { Adam5000Type.Adam5068, new int[] { 0, 0, 0, 8, 0 } },
            { Adam5000Type.Adam5069, new int[] { 0, 0, 0, 8, 0 } },
            { Adam5000Type.Adam5080, new int[] { 0, 0, 0, 0, 4 } },
            { Adam5000Type.Adam5081, new int[] { 0, 0, 0, 0, 4 } },

            { Adam6000Type.Adam6015, new int[] { 7, 0, 0, 0, 0 } },
            { Adam6000Type.Adam6017, new int[] { 8, 0, 0, 2, 0 } },
            { Adam6000Type.Adam6018, new int[] { 8, 0, 0, 8, 0 } },
            { Adam6000Type.Adam6022, new int[] { 6, 2, 2, 2, 0 } },
            { Adam6000Type.Adam6024, new int[] { 6, 2, 2, 2, 0 } },
            { Adam6000Type.Adam6050, new int[] { 0, 0, 12, 6, 0 } },
            { Adam6000Type.Adam6051, new int[] { 0, 0, 12, 2, 2 } },
            { Adam6000Type.Adam6052, new int[] { 0, 0, 8, 8, 0 } },
            { Adam6000Type.Adam6060, new int[] { 0, 0, 6, 6, 0 } },
            { Adam6000Type.Adam6066, new int[] { 0, 0, 6, 6, 0 } },
            { Adam6000Type.Adam6217, new int[] { 8, 0, 0, 0, 0 } },
            { Adam6000Type.Adam6218, new int[] { 8, 0, 0, 0, 0 } },
            { Adam6000Type.Adam6224, new int[] { 0, 4, 4, 0, 0 } },
            { Adam6000Type.Adam6250, new int[] { 0, 0, 8, 7, 0 } },
            { Adam6000Type.Adam6251, new int[] { 0, 0, 16, 0, 0 } },
            { Adam6000Type.Adam6256, new int[] { 0, 0, 0, 16, 0 } },
            { Adam6000Type.Adam6260, new int[] { 0, 0, 0, 6, 0 } },
            { Adam6000Type.Adam6266, new int[] { 0, 0, 4, 4, 0 } },
        };

        public static int Get(object i_type, int i_iKind)
        {
            int[] counts;
            return s_counts.TryGetValue(i_type, out counts) ? counts[i_iKind] : 0;
        }
    }

    public class AnalogInput
    {
        public static int GetChannelTotal(Adam4000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AI); }
        public static int GetChannelTotal(Adam5000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AI); }
        public static int GetChannelTotal(Adam6000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AI); }
    }

    public class AnalogOutput
    {
        public static int GetChannelTotal(Adam4000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AO); }
        public static int GetChannelTotal(Adam5000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AO); }
        public static int GetChannelTotal(Adam6000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.AO); }
    }

    public class DigitalInput
    {
        public static int GetChannelTotal(Adam4000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DI); }
        public static int GetChannelTotal(Adam5000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DI); }
        public static int GetChannelTotal(Adam6000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DI); }
    }

    public class DigitalOutput
    {
        public static int GetChannelTotal(Adam4000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DO); }
        public static int GetChannelTotal(Adam5000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DO); }
        public static int GetChannelTotal(Adam6000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.DO); }
    }

    public class Counter
    {
        public static int GetChannelTotal(Adam4000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.CNT); }
        public static int GetChannelTotal(Adam5000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.CNT); }
        public static int GetChannelTotal(Adam6000Type i_type) { return ModuleChannels.Get(i_type, ModuleChannels.CNT); }
    }
}
