namespace AuxForms
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
