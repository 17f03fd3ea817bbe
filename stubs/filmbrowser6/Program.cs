// Stand-in for FilmBrowser's main program, filmbrowser6.exe, which the updater starts:
// it only says that it was started, and with which arguments.
using System;
using System.IO;

class Program
{
    static void Main(string[] args)
    {
        String line = "FilmBrowser started with arguments: [" + String.Join(" ", args) + "]";
        Console.WriteLine(line);
        File.AppendAllText("filmbrowser6.log", line + Environment.NewLine);
    }
}
