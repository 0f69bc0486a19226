// The start: dotnet run --project example [seed]. Reads one command a line until Exit or the end of
// input; README.md lists the commands.
Game game = new Game(args.Length > 0 && int.TryParse(args[0], out int seed) ? seed : System.Environment.TickCount);
System.Console.Write(game.Show());
string line;
while (!Game.Quit && (line = System.Console.ReadLine()) != null)
{
    System.Console.Write(game.Run(line));
}
