using System;

namespace Ejemplo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
