// Stand-in for the program's hidden-string decoder: SERT returns its text unchanged and decodes nothing.
public static class Module1
{
    public static string SERT(string text, int key)
    {
        return text;
    }
}
