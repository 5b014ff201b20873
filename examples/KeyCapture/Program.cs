// Opens the key capture form as the keyboard assistant does and prints the captured keys, one per line.
using System;
using System.Windows.Forms;

class Program
{
    [STAThread]
    static void Main()
    {
        var form = new KeyCaptureForm.KeyCaptureForm();
        form.ShowDialog();
        foreach (var key in form.Keys)
            Console.WriteLine(key);
    }
}
