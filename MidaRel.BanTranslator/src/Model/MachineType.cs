/*
 * Numeric codes 1 to 4 for four kinds of machining, each paired with a string of the same digit.
 */
namespace MidaRel.BanTranslator.Model
{
    class MachineType
    {
        public const ushort HorizonHole = 1;
        public const string HorizonHoleDescribe = "1";
        public const ushort VerticalHole = 2;
        public const string VerticalHoleDescribe = "2";
        public const ushort Milling = 3;
        public const string MillingDescribe = "3";
        public const ushort Slot = 4;
        public const string SlotDescribe = "4";
    }
}
