// The start: builds one level's scene (LEVEL, default 1) and plays the lines typed on standard input.
var level = new Level(args.Length > 0 ? int.Parse(args[0]) : 1);
for (string line; (line = System.Console.ReadLine()) != null;)
    System.Console.WriteLine(level.Run(line) ? level.State() : "? " + line);
