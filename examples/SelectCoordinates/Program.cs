// Example: opens SelectCoordinatesForm and prints CoordinatesString ("X;Y") once the form closes.
using System;
using SelectCoordinates;

static class Program
{
    [STAThread]
    static void Main()
    {
        var form = new SelectCoordinatesForm();
        // Under Mono the modal loop does not end after a form that hid itself in Load closes, so print and leave here.
        form.FormClosed += (s, e) => { Console.WriteLine(form.CoordinatesString); Environment.Exit(0); };
        form.ShowDialog();
    }
}
