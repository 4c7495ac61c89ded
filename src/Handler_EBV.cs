/*
 * Reads and writes the EBV settings line of a configuration file against the first BioMixer row of
 * DataSetBm. ParseConfigLine splits the line at commas and resolves the gender, weight and height
 * question codes, the two unit codes and the formula code to rows. It parses three volumes and
 * stores everything, with the male and female texts, on that row, setting UseEBV. BuildConfigLine
 * writes the same fields back as a $04[...] line. Both return false on any failure, and the
 * builder then also shows a note.
 */
using System;
using net.gartaren.BmCom;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BmCom
{
    public static class Handler_EBV
    {
        public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
        {
            // For $04[GE"Man,Woman",WT1,HT2,F,05,10,20] the eight parts are $04[GE"Man, Woman",
            // WT1, HT2, F, 05, 10 and 20]. A comma inside the male or female text changes the
            // count, and the line is refused.
            string[] StrArr1 = cfgLine.Split(',');
            if (StrArr1.Length == 8 && 
                StrArr1[0].Length > 6 &&
                StrArr1[1].Length > 0 &&
                StrArr1[2].Length == 3 &&
                StrArr1[3].Length == 3 &&
                StrArr1[4].Length > 0 &&
                StrArr1[5].Length == 2 && 
                StrArr1[6].Length > 0 && 
                StrArr1[7].Length > 1)
            {
                try
                {
                    string tmp;
                    int SampleVolume_CfgId;
                    int MinVolume_CfgId;
                    int MaxVolume_CfgId;

                    // The queries are deferred: tmp is read when each ToList runs, so
                    // BarCodeQuestion serves three lookups with three values.
                    tmp = null;
                    var BarCodeQuestion = from m in dataSetBm1.BarCodeQuestion where m.InformationCode == tmp select m;

                    tmp = null;
                    var WeightUnit = from m in dataSetBm1.WeightUnit where m.CfgId == tmp select m;

                    tmp = null;
                    var HeightUnit = from m in dataSetBm1.HeightUnit where m.CfgId == tmp select m;

                    tmp = null;
                    var Formula = from m in dataSetBm1.Formula where m.CfgId == tmp select m;


                    // Characters 4 and 5 of the first part, GE in the example, are the gender
                    // question's information code. The male text starts at index 7, after the
                    // quote at index 6.
                    tmp = StrArr1[0].Substring(4, 2);
                    var genderRow = BarCodeQuestion.ToList().FirstOrDefault();   

                    // A two-character question code is followed by a one-character unit code: WT
                    // and 1 for weight, HT and 2 for height.
                    tmp = StrArr1[2].Substring(0, 2);
                    var weightRow = BarCodeQuestion.ToList().FirstOrDefault();

                    tmp = StrArr1[2].Substring(2, 1);
                    var weightUnitRow = WeightUnit.ToList().FirstOrDefault();

                    tmp = StrArr1[3].Substring(0, 2);
                    var heightRow = BarCodeQuestion.ToList().FirstOrDefault();

                    tmp = StrArr1[3].Substring(2, 1);
                    var heightUnitRow = HeightUnit.ToList().FirstOrDefault();

                    tmp = StrArr1[4];
                    var formulaRow = Formula.ToList().FirstOrDefault();

                    SampleVolume_CfgId = Convert.ToInt32(StrArr1[5]);
                    MinVolume_CfgId = Convert.ToInt32(StrArr1[6]);
                    // Drops the closing ], so 20] gives 20. A non-numeric volume throws, and the
                    // catch returns false.
                    MaxVolume_CfgId = Convert.ToInt32(StrArr1[7].Remove(StrArr1[7].Length - 1, 1));


                    // Nothing is written unless every lookup found a row, so a refused line leaves
                    // the BioMixer row as it was.
                    if (genderRow != null &&
                        weightRow != null &&
                        weightUnitRow != null &&
                        heightRow != null &&
                        heightUnitRow != null &&
                        formulaRow != null)
                    {
                        // With an empty BioMixer table BmRow is null, so the first assignment
                        // throws and the catch returns false.
                        DataSetBm.BioMixerRow BmRow = dataSetBm1.BioMixer.FirstOrDefault();

                        BmRow.GenderQuestionId = genderRow.Id;
                        BmRow.WeightQuestionId = weightRow.Id;
                        BmRow.WeightUnitId = weightUnitRow.Id;
                        BmRow.HeightQuestionId = heightRow.Id;
                        BmRow.HeightUnitId = heightUnitRow.Id;
                        BmRow.FormulaId = formulaRow.Id;
                        BmRow.SampleVolume = SampleVolume_CfgId;
                        BmRow.MinVolume = MinVolume_CfgId;
                        BmRow.MaxVolume = MaxVolume_CfgId;
                        BmRow.MaleText = StrArr1[0].Substring(7, StrArr1[0].Length - 7);
                        // Drops the closing quote, so Woman" gives Woman.
                        BmRow.FemaleText = StrArr1[1].Substring(0, StrArr1[1].Length - 1);
                        BmRow.UseEBV = true;
                        return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        public static bool BuildConfigLine(DataSetBm dataSetBm1, DataSetBm.BioMixerRow row, StringBuilder sb)
        {
            try
            {
                var Genders = from m in dataSetBm1.BarCodeQuestion where m.Id == row.GenderQuestionId select m;
                var Weights = from m in dataSetBm1.BarCodeQuestion where m.Id == row.WeightQuestionId select m;
                var Heights = from m in dataSetBm1.BarCodeQuestion where m.Id == row.HeightQuestionId select m;

                var genderRow = Genders.ToList().FirstOrDefault();                
                var weightRow = Weights.ToList().FirstOrDefault();
                var heightRow = Heights.ToList().FirstOrDefault();

                // The unit and formula rows are reached through row properties during formatting.
                // A failure there throws before Append, so sb never receives a partial line.
                if (genderRow != null && weightRow != null && heightRow != null)
                {
                    // Volumes are written with at least two digits, so 5 becomes 05, in the layout
                    // ParseConfigLine splits.
                    sb.Append(string.Format("$04[{0}\"{1},{2}\",{3}{4},{5}{6},{7},{8},{9},{10}]\r\n",
                                    genderRow.InformationCode,
                                    row.MaleText,
                                    row.FemaleText,
                                    weightRow.InformationCode,
                                    row.WeightUnitRow.CfgId,
                                    heightRow.InformationCode,
                                    row.HeightUnitRow.CfgId,
                                    row.FormulaRow.CfgId,
                                    row.SampleVolume.ToString("D2"),
                                    row.MinVolume.ToString("D2"),
                                    row.MaxVolume.ToString("D2")));
                    return true;
                }
            }
            catch
            {
            }
            MessageBox.Show(net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_EBV_NotConfiguredCorrectly,
                net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
            return false;
        }
    }
}
