// Stand-in for the controller: runs the phases named on the command line, or all in order, and waits for each confirmation.
using System;
using System.Collections.Concurrent;
using System.Linq;
using Ixvera.IFace.Pri2;
using Ixvera.ctlrsvc.Persist;

static class Controller
{
    static int Main(string[] args)
    {
        var module = new Pri2ServerStart();
        var confirmed = new BlockingCollection<Fase>();
        module.Confirmed += confirmed.Add;
        foreach (var fase in args.Length > 0 ? args.Select(Enum.Parse<Fase>) : Enum.GetValues<Fase>())
        {
            module.Run(fase);
            if (!confirmed.TryTake(out var done, 5000) || done != fase)
            {
                Console.WriteLine($"{fase} not confirmed");
                return 1;
            }
            Console.WriteLine($"{fase} confirmed");
        }
        return 0;
    }
}
