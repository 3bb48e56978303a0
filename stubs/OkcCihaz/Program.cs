// The fiscal cash register (ÖKC) stand-in, for machines that lack the device: it listens on
// 127.0.0.1 (port 41200 unless one is given) and prints on this console what the device would
// print. A line typed here toggles 'paper out'.
using System;
using System.Threading;

namespace OkcCihaz
{
    public static class Program
    {
        static void Main(string[] args)
        {
            Cihaz ACihaz = new Cihaz();
            ACihaz.Baslat(args.Length > 0 ? int.Parse(args[0]) : 41200);
            Console.WriteLine("ÖKC 127.0.0.1:{0} adresinde dinliyor. Kağıt durumunu değiştirmek için Enter'a basınız.", ACihaz.Port);
            while (Console.ReadLine() != null)
            {
                ACihaz.KagitYok = !ACihaz.KagitYok;
                Console.WriteLine(ACihaz.KagitYok ? "*** KAĞIT YOK ***" : "*** KAĞIT TAKILDI ***");
            }
            // With no console input the stand-in keeps serving until it is stopped.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
