// Robot stand-in start: runs one flow file and prints one line per activity, then every variable.
if (args.Length != 1)
{
    Console.Error.WriteLine("usage: Robot <flow.json>");
    return 2;
}
Robot.FlowResult result = Robot.FlowRunner.RunFile(args[0]);
Console.Write(result.Output);
return result.Failed ? 1 : 0;
