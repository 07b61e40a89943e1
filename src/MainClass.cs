/*
 * Entry point: initializes AppKit before running the application event loop.
 */
using AppKit;

namespace iCalcu
{
    static class MainClass
    {
        static void Main(string[] args)
        {
            NSApplication.Init();
            NSApplication.Main(args);
        }
    }
}
