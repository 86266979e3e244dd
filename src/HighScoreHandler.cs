/*
 * Keeps a five-entry high score table as parallel arrays of score, combo and time, which it reads
 * from and writes to highscore.xml in the working directory. CheckScore places a new result into
 * the table and, when it earns a place, calls SaveHighScores to store it. LoadHighScore restores
 * the saved table, so it has to run before CheckScore for earlier results to count.
 */
using System.Xml;
using System.IO;

namespace Ralbeto
{
    public class HighScoreHandler
    {
        /// <summary>
        /// Parallel arrays indexed by rank, with the highest score at index 0; slot i in each of
        /// the three arrays describes the same entry.
        /// </summary>
        public int[] scores = new int[5];
        public int[] combos = new int[5];
        public float[] times = new float[5];
        public HighScoreHandler()
        {
        }
        public void LoadHighScore()
        {
            // With no saved file the arrays keep their current values, which are all zero on a
            // fresh instance.
            if (!File.Exists("highscore.xml"))
                return;
            using XmlTextReader xtr = new XmlTextReader("highscore.xml");
            xtr.DtdProcessing = DtdProcessing.Prohibit;
            xtr.XmlResolver = null;
            // Steps past the XML declaration that SaveHighScores writes; the reads below expect
            // exactly elements n0 to n4, each holding score, combo and time in that order.
            xtr.Read();
            xtr.ReadStartElement("HighScore");
            for (int i = 0; i < 5; i++)
            {
                xtr.ReadStartElement("n" + i);
                xtr.ReadStartElement("score");
                scores[i] = xtr.ReadContentAsInt();
                xtr.ReadEndElement();
                xtr.ReadStartElement("combo");
                combos[i] = xtr.ReadContentAsInt();
                xtr.ReadEndElement();
                xtr.ReadStartElement("time");
                times[i] = xtr.ReadContentAsFloat();
                xtr.ReadEndElement();
                xtr.ReadEndElement();
            }
            xtr.ReadEndElement();
            xtr.Close();
        }

        public void SaveHighScores()
        {
            // Clears the read-only flag that a previous save leaves on the file, so the writer can
            // overwrite it.
            if (File.Exists("highscore.xml"))
            {
                FileInfo f = new FileInfo("highscore.xml");
                f.IsReadOnly = false;
            }
            using XmlTextWriter writer = new XmlTextWriter("highscore.xml", null);
            File.SetAttributes("highscore.xml", FileAttributes.ReadOnly);
            writer.WriteStartDocument();
            writer.WriteStartElement("HighScore");
            for (int i = 0; i < 5; i++)
            {
                writer.WriteStartElement("n" + i);
                writer.WriteStartElement("score");
                writer.WriteValue(scores[i]);
                writer.WriteEndElement();
                writer.WriteStartElement("combo");
                writer.WriteValue(combos[i]);
                writer.WriteEndElement();
                writer.WriteStartElement("time");
                writer.WriteValue(times[i]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Close();
        }

        public bool CheckScore(int score, int maxcombo, float time)
        {
            bool changed = false;

            // The copies are needed because the shift below overwrites each slot before the next
            // slot reads its predecessor.
            int[] oldscores = new int[5];
            for (int i = 0; i < 5; i++)
                oldscores[i] = scores[i];
            int[] oldcombos = new int[5];
            for (int i = 0; i < 5; i++)
                oldcombos[i] = combos[i];
            float[] oldtimes = new float[5];
            for (int i = 0; i < 5; i++)
                oldtimes[i] = times[i];

            int pos = -1;
            // Finds the first entry that the new score strictly beats; a tie does not beat it, so
            // an equal score ranks below the older one.
            for (int i = 0; i < 5; i++)
            {
                if (score > scores[i])
                {
                    changed = true;
                    pos = i;
                    break;
                }
            }

            if (pos != -1)
            {
                // Puts the new result at pos and moves each lower entry down one place, dropping
                // the last: with scores 50,40,30,20,10 and a score of 35, pos is 2 and the table
                // becomes 50,40,35,30,20.
                for (int i = pos; i < 5; i++)
                {
                    if (i == pos)
                    {
                        scores[i] = score;
                        combos[i] = maxcombo;
                        times[i] = time;
                    }
                    else
                    {
                        scores[i] = oldscores[i - 1];
                        combos[i] = oldcombos[i - 1];
                        times[i] = oldtimes[i - 1];
                    }
                }
            }

            if (changed)
                SaveHighScores();
            return changed;
        }
    }
}
