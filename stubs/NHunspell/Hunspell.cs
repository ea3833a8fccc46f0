// Stand-in for NHunspell (written for this project): the Hunspell spell checker over an affix and a dictionary file, handing on to NuGet WeCantSpell.Hunspell.
using System.Collections.Generic;
using System.Linq;
using WeCantSpell.Hunspell;

namespace NHunspell
{
    /// <summary>A spell checker loaded from a Hunspell affix file (.aff) and dictionary file (.dic).</summary>
    public class Hunspell
    {
        readonly WordList words;

        public Hunspell(string affFile, string dictFile)
        {
            words = WordList.CreateFromFiles(dictFile, affFile);
        }

        /// <summary>True when the word is spelled correctly by the dictionary and its affix rules.</summary>
        public bool Spell(string word)
        {
            return words.Check(word);
        }

        /// <summary>The dictionary's suggestions for a word, best first.</summary>
        public List<string> Suggest(string word)
        {
            return words.Suggest(word).ToList();
        }

        /// <summary>Adds a word to the dictionary held in memory (the files are not changed); true when it was added.</summary>
        public bool Add(string word)
        {
            return words.Add(word);
        }
    }
}
