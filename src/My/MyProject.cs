using Microsoft.VisualBasic.Devices;

namespace AppMergeDev.My
{
    internal static class MyProject
    {
        public static readonly Computer Computer = new Computer();
    }
}
