// Run-time stand-in for WPF's System.Windows.MessageBox (PresentationFramework), written for this project so that
// code which shows a message can run under Mono in the tests. Nothing is shown: the text goes to standard error
// and the answer is OK. Only the members that the tested code calls are here.
using System;

[assembly: System.Reflection.AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.Error.WriteLine("MessageBox: " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}
