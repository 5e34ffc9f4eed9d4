// Stand-in for the outside Modbus library, written from its callers: a list of 16-bit
// registers.
namespace Modbus.Data
{
    public class RegisterCollection
    {
        private readonly ushort[] registers;

        public RegisterCollection(ushort[] registers)
        {
            this.registers = (ushort[])registers.Clone();
        }

        public ushort[] ToArray()
        {
            return (ushort[])registers.Clone();
        }
    }
}
