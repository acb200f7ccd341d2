/*
 * Late-binds the FendaTec.Main COM object, prints what its test method returns, then calls
 * GetCard, GetIdc and GetPatientInfo with one port argument and prints each answer.
 */
using System;
using Microsoft.VisualBasic;

namespace FendaTec.Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            object main = Interaction.CreateObject("FendaTec.Main");
            // With no command-line argument an empty port string is passed.
            string port = args.Length > 0 ? args[0] : "";
            Console.WriteLine(Interaction.CallByName(main, "test", CallType.Method));
            foreach (string name in new[] { "GetCard", "GetIdc", "GetPatientInfo" })
            {
                Console.WriteLine(name + ": " + Interaction.CallByName(main, name, CallType.Method, port));
            }
        }
    }
}
