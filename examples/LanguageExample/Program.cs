// Builds a rule set from words made by WordFabric, saves it as XML to the file named on the
// command line, loads it back with CreateFromData and prints the rules it read.
using System;
using System.IO;
using System.Xml.Serialization;
using Raise.Language.Model;
using Raise.Language.Model.Rules;

namespace LanguageExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // The program takes exactly one path, which it both writes and reads back. Any other
            // argument count prints the usage line and returns 2.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: LanguageExample <rules.xml>");
                return 2;
            }

            // The same fabric builds the words here and is handed to CreateFromData later, so the
            // reloaded words are made by the same fabric.
            IWordFabric fabric = new WordFabric();

            var ruleSets = new RuleSetCollection();
            // The rule set is created through the collection, because the collection's GetData is
            // what gets serialized below.
            RuleSet ruleSet = ruleSets.CreateRuleSet();
            ruleSet.Rules.Add(new Rule(
                fabric.CreateWord<IfWord>(WordTypeNames.LookForObject, "Right"),
                fabric.CreateWord<ThenWord>(WordTypeNames.MoveToObject, "Right"),
                fabric.CreateChainWord("B")));
            ruleSet.Rules.Add(new Rule(
                fabric.CreateWord<IfWord>(WordTypeNames.ObjectNear),
                fabric.CreateWord<ThenWord>(WordTypeNames.SetCounter, null, "3"),
                fabric.CreateChainWord("A")));
            // The condition "B" matches the chain word of the first rule.
            ruleSet.Rules.Add(new Rule(
                fabric.CreateWord<IfWord>(WordTypeNames.ComeFromChain, "B"),
                fabric.CreateWord<ThenWord>(WordTypeNames.MoveTwice, "Forward", "Left"),
                fabric.CreateChainWord("C")));

            // One serializer for RuleSetDataCollection does both the write and the read, so the
            // file round-trips as that one type.
            var serializer = new XmlSerializer(typeof(RuleSetDataCollection));
            // File.Create replaces any existing file at the path.
            using (var stream = File.Create(args[0]))
            {
                serializer.Serialize(stream, ruleSets.GetData());
            }
            Console.WriteLine("Saved {0} rule(s) to {1}", ruleSet.Rules.Count, args[0]);

            RuleSetDataCollection data;
            using (var stream = File.OpenRead(args[0]))
            {
                data = (RuleSetDataCollection)serializer.Deserialize(stream);
            }
            // Rebuilds live rule sets from the plain data, using the fabric to recreate each word.
            RuleSetCollection loaded = RuleSetCollection.CreateFromData(data, fabric);

            foreach (RuleSet loadedSet in loaded)
            {
                Console.WriteLine("{0}:", loadedSet.Name);
                foreach (Rule rule in loadedSet.Rules)
                {
                    // The chain word prints only its primary glyph; the if and then words go
                    // through format.
                    Console.WriteLine("  IF {0} THEN {1} CHAIN {2}",
                        format(rule.IfWord), format(rule.ThenWord), rule.ChainWord.PrimaryGlyph.Value);
                }
            }
            return 0;
        }

        /// <summary>
        /// A word without a secondary glyph prints as "Type(P)". A word with type name "Move" and
        /// glyph values "A" and "B" prints as "Move(A, B)".
        /// </summary>
        private static string format(Word word)
        {
            return word.SecondaryGlyph == null
                ? string.Format("{0}({1})", word.WordType.Name, word.PrimaryGlyph.Value)
                : string.Format("{0}({1}, {2})", word.WordType.Name, word.PrimaryGlyph.Value, word.SecondaryGlyph.Value);
        }
    }
}
