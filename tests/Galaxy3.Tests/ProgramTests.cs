/*
 * Tests a console program by loading the Galaxy3 assembly, invoking its entry point with Console
 * input and output redirected, and matching its printed lines against regular expressions. Run
 * captures one execution. The first test checks one run's 130 object lines, its mean line and its
 * per-class count lines against each other. The second test pools 100 runs to check each class's
 * share. The patterns take the decimal separator from the current culture, so they agree with
 * Parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Galaxy3.Tests
{
    // Both tests swap Console's streams, so they stay in one class and never run at once.
    public class ProgramTests
    {
        static readonly string[] Classes = { "M", "K", "G", "F", "A", "B", "O", "Pulsar", "Black Hole" };
        static readonly string Sep = Regex.Escape(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
        static readonly string ClassPattern = string.Join("|", Classes.Select(Regex.Escape));
        /// <summary>
        /// Each coordinate is digits with at most one fractional digit, for example "12,5" where
        /// the separator is a comma.
        /// </summary>
        static readonly Regex ObjectLine = new Regex(
            "^Галактический объект № (\\d+) - Класс \"(" + ClassPattern + ")\" *\\. Координаты - (\\d+(?:" + Sep
            + "\\d)?) : (\\d+(?:" + Sep + "\\d)?)$");
        static readonly Regex MeanLine = new Regex("^Среднеарифметические координаты = (\\S+) : (\\S+)$");
        /// <summary>
        /// Spaces may pad the gap between the quoted class and the dash.
        /// </summary>
        static readonly Regex CountLine = new Regex("^Класс \"(" + ClassPattern + ")\" +- (\\d+) шт\\. - (\\S+) %$");

        // Runs the program through its own entry point, answers its wait for Enter and returns its lines.
        static string[] Run()
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                // One newline answers the program's single wait for Enter.
                Console.SetIn(new StringReader(Environment.NewLine));
                Console.SetOut(output);
                Assembly.Load("Galaxy3").EntryPoint!.Invoke(null, new object[] { Array.Empty<string>() });
            }
            finally
            {
                // Restoring both streams keeps later tests and the runner's own output unaffected.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            // A trailing empty element after the last newline matches no pattern, so it is
            // harmless.
            return output.ToString().Split(Environment.NewLine);
        }

        static List<Match> Matches(Regex pattern, IEnumerable<string> lines) =>
            lines.Select(l => pattern.Match(l)).Where(m => m.Success).ToList();

        static float Parse(string text) => float.Parse(text, CultureInfo.CurrentCulture);

        [Fact]
        public void RunListsObjectsMeanAndClassCounts()
        {
            string[] lines = Run();
            var objects = Matches(ObjectLine, lines);
            // Counting by prefix as well as by full match catches object lines whose format
            // deviates from the pattern.
            Assert.Equal(130, lines.Count(l => l.StartsWith("Галактический объект")));
            Assert.Equal(130, objects.Count);
            var listed = new Dictionary<string, int>();
            for (int i = 0; i < objects.Count; i++)
            {
                Match m = objects[i];
                Assert.Equal(i + 1, int.Parse(m.Groups[1].Value));
                listed[m.Groups[2].Value] = listed.GetValueOrDefault(m.Groups[2].Value) + 1;
                Assert.InRange(Parse(m.Groups[3].Value), 0f, 999.9f);
                Assert.InRange(Parse(m.Groups[4].Value), 0f, 999.9f);
            }

            Match mean = Assert.Single(Matches(MeanLine, lines));
            // A tolerance of 0.01 allows for rounding in the printed mean.
            Assert.Equal(objects.Average(m => Parse(m.Groups[3].Value)), Parse(mean.Groups[1].Value), 0.01);
            Assert.Equal(objects.Average(m => Parse(m.Groups[4].Value)), Parse(mean.Groups[2].Value), 0.01);

            var counts = Matches(CountLine, lines);
            // The count lines must appear in the same order as Classes, with each class exactly
            // once.
            Assert.Equal(Classes, counts.Select(m => m.Groups[1].Value));
            Assert.Equal(130, counts.Sum(m => int.Parse(m.Groups[2].Value)));
            foreach (Match m in counts)
            {
                int count = int.Parse(m.Groups[2].Value);
                Assert.Equal(listed.GetValueOrDefault(m.Groups[1].Value), count);
                // For example, 39 objects gives 39 * 100.0 / 130 = 30 %.
                Assert.Equal(count * 100.0 / 130, Parse(m.Groups[3].Value), 0.001);
            }
        }

        [Fact]
        public void ClassSharesFollowTheThresholds()
        {
            // The expected percentages line up with Classes by index.
            double[] expected = { 30, 20, 15, 10, 8, 6, 4, 3, 4 };
            var seen = Classes.ToDictionary(c => c, c => 0);
            for (int run = 0; run < 100; run++)
            {
                foreach (Match m in Matches(ObjectLine, Run()))
                {
                    seen[m.Groups[2].Value]++;
                }
            }
            // 100 runs of 130 objects each gives 13000.
            Assert.Equal(13000, seen.Values.Sum());
            for (int i = 0; i < Classes.Length; i++)
            {
                // The tolerance is ±2 points: class M, expected at 30, passes with 3640 to 4160
                // objects.
                Assert.InRange(seen[Classes[i]] * 100.0 / 13000, expected[i] - 2, expected[i] + 2);
            }
        }
    }
}
