// Stand-in for the maker's trace library Dus: traces go to standard output, fatal exceptions to standard error.
using System;
using System.Runtime.CompilerServices;

namespace Ixvera.Proglibs.Dus
{
    public static class Dus
    {
        public static void Trace2(string text, [CallerMemberName] string member = "")
        {
            Console.WriteLine($"{Defines.ModuleName} {member} {text}");
        }

        public static void FatalException(Exception e)
        {
            Console.Error.WriteLine($"{Defines.ModuleName} FATAL {e}");
        }
    }
}
