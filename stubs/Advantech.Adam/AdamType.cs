// Stand-in for the device library's device and module types. The module members are spelt as the
// wizard's model lists (AdamOPC.FormWizard.cbxIdx_*) spell them, since values pass between a list
// and these enums by name; Non (0) is the empty choice, as in those lists.
namespace Advantech.Adam
{
    /// <summary>
    /// The device family; a device row keeps it as its Type code.
    /// </summary>
    public enum AdamType
    {
        Adam4000 = 0,
        Adam5000 = 1,
        Adam6000 = 2,
        Apax5000 = 3,
        Adam4255 = 4,
    }

    public enum Adam4000Type
    {
        Non = 0,
        Adam4011, Adam4011D, Adam4012, Adam4013, Adam4015, Adam4015T, Adam4016, Adam4017, Adam4017P,
        Adam4018, Adam4018P, Adam4018M, Adam4019, Adam4019P, Adam4021, Adam4024, Adam4050, Adam4051,
        Adam4052, Adam4053, Adam4055, Adam4056S, Adam4056SO, Adam4060, Adam4068, Adam4069, Adam4080,
        Adam4080D, Adam4117, Adam4118, Adam4150, Adam4168,
    }

    /// <summary>
    /// The slot modules, and the two chassis: Adam5000L with 4 slots, Adam5000 with 8.
    /// </summary>
    public enum Adam5000Type
    {
        Non = 0,
        Adam5013, Adam5017, Adam5017H, Adam5017P, Adam5017UH, Adam5018, Adam5018P, Adam5024, Adam5050,
        Adam5051, Adam5052, Adam5055, Adam5056, Adam5060, Adam5068, Adam5069, Adam5080, Adam5081,
        Adam5000L, Adam5000,
    }

    public enum Adam6000Type
    {
        Non = 0,
        Adam6015, Adam6017, Adam6018, Adam6022, Adam6024, Adam6050, Adam6051, Adam6052, Adam6060,
        Adam6066, Adam6217, Adam6218, Adam6224, Adam6250, Adam6251, Adam6256, Adam6260, Adam6266,
    }

    public enum Apax5000Type
    {
        Non = 0,
        Apax5013, Apax5017, Apax5017H, Apax5018, Apax5028, Apax5040, Apax5045, Apax5046, Apax5060,
        Apax5080,
    }
}
