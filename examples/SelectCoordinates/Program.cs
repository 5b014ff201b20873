// Example: opens SelectCoordinatesForm and prints CoordinatesString ("X;Y") once the form closes.
using System;
using System.Windows.Forms;
using SelectCoordinates;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new SelectCoordinatesForm();
        form.ShowDialog();
        Console.WriteLine(form.CoordinatesString);
    }
}
