/*
 * Entry point: builds one Game1, runs it, then disposes it.
 */
namespace Ralbeto
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (var game = new Game1())
            {
                // The using block disposes the game when Run returns or throws.
                game.Run();    
            }
        }
    }
}
