/*
 * Runs Program.Main with scripted standard input and captured standard output, strips each line's
 * time prefix, and checks that expected lines appear in order. Parallel runs are off because the
 * Console and the static scene state are shared.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 例のプログラムと同じようにシーンを組み、記録を時刻なしの行で返す
/// </summary>
static class Host
{
    public static string[] Run(string input, params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(input));
        Program.Main(args);
        return Lines(output);
    }

    public static string[] Lines(StringWriter output)
    {
        // Example: "[1.25] move on" becomes "move on".
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Substring(l.IndexOf("] ") + 2)).ToArray();
    }

    //記録にこの順で現れる
    public static void InOrder(string[] log, params string[] lines)
    {
        int at = -1;
        foreach (var line in lines)
        {
            at = Array.IndexOf(log, line, at + 1);
            Assert.True(at >= 0, "missing in order: " + line);
        }
    }
}
