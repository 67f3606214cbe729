using System.Windows.Forms;

// The shortest start of Form1, the older schema form: it creates the window and runs it.
internal static class Form1Example
{
    private static void Main()
    {
        Application.Run(new CalviVex.SchemaUtility.Form1());
    }
}
