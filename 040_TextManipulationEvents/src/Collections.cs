namespace TextManipulationEvents
{
    public static class Collections
    {
        public static string TextManipulation = "Text Manipulation";
    }
}
