using System;

namespace Asset_Flip_Simulator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Disposing the game when the block ends frees its resources even if Run throws.
            using (AssetFlip game = new AssetFlip())
            {
                // Run blocks until the game loop exits.
                game.Run();
            }
        }
    }
}
