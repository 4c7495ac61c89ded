/*
 * Converts barcode question definitions between one configuration text line and rows of DataSetBm.
 * ParseConfigLine splits a line such as #P105AB"Enter code";%03,&12 at its double quotes. It
 * resolves the point-of-time, repeat-count and character-count codes in the first part to rows and
 * adds a BarCodeQuestion row holding the quoted start text. From the rest it reads either a stop
 * text or absolute and relative validator references. BuildConfigLine writes a question row and
 * its references back in the same layout. The lookups are LINQ queries declared once over a
 * captured variable and run later, after that variable holds the code being sought.
 */
using System;
using net.gartaren.BmCom;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace BmCom
{
    public static class Handler_BarCodeQuestion
    {
        /// <summary>
        /// Returns true when a question row was added. Any exception is swallowed and gives false.
        /// </summary>
        public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
        {
            string[] StrArr1 = cfgLine.Split('"');
            // The line must split into exactly three parts, so neither text may contain a double
            // quote. The first part must be seven characters: an unread leading character, then
            // point of time (1), repeat count (1), character count (2) and information code (2).
            // In #P105AB these are P, 1, 05 and AB.
            if (StrArr1.Length == 3 && StrArr1[0].Length == 7)
            {
                try
                {
                    string tmp;
                    int intTmp;

                    // These queries are deferred. Each where clause reads tmp or intTmp when its
                    // ToList runs, not here, so the value assigned just before each ToList below
                    // selects the row.
                    tmp = null;
                    IEnumerable<DataSetBm.PointOfTimeRow> queryPointOfTime =
                        from m in dataSetBm1.PointOfTime
                        where m.CfgId == tmp
                        select m;

                    tmp = null;
                    IEnumerable<DataSetBm.RepeatCountRow> queryRepeatCount =
                        from m in dataSetBm1.RepeatCount
                        where m.CfgId == tmp
                        select m;

                    tmp = null;
                    IEnumerable<DataSetBm.CharacterCountRow> queryCharCount =
                        from m in dataSetBm1.CharacterCount
                        where m.CfgId == tmp
                        select m;

                    tmp = null;
                    IEnumerable<DataSetBm.BarCodeQuestionRow> queryBarCodeQuestion =
                        from m in dataSetBm1.BarCodeQuestion
                        where m.InformationCode == tmp
                        select m;

                    intTmp = 0;
                    IEnumerable<DataSetBm.AbsoluteValidatorRow> queryAbsVal =
                        from m in dataSetBm1.AbsoluteValidator
                        where m.CfgId == intTmp
                        select m;

                    intTmp = 0;
                    IEnumerable<DataSetBm.RelativeValidatorRow> queryRelVal =
                        from m in dataSetBm1.RelativeValidator
                        where m.CfgId == intTmp
                        select m;


                    // A point-of-time code with no matching row, P in the example, shows a note
                    // and returns false before anything is added.
                    tmp = StrArr1[0].Substring(1, 1);
                    DataSetBm.PointOfTimeRow row1 = queryPointOfTime.ToList().FirstOrDefault();
                    if (row1 == null)
                    {
                        MessageBox.Show(string.Format("{0}: '{1}' {2}",
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_PointOfTime,
                        tmp,
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_DoesNotExist),
                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                        return false;
                    }

                    tmp = StrArr1[0].Substring(2, 1);
                    DataSetBm.RepeatCountRow row2 = queryRepeatCount.ToList().FirstOrDefault();
                    if (row2 == null)
                    {
                        MessageBox.Show(string.Format("{0}: '{1}' {2}",
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_RepeatCount,
                        tmp,
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_DoesNotExist),
                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                        return false;
                    }

                    // Two-character character-count code, 05 in the example.
                    tmp = StrArr1[0].Substring(3, 2);
                    DataSetBm.CharacterCountRow row3 = queryCharCount.ToList().FirstOrDefault();
                    if (row3 == null)
                    {
                        MessageBox.Show(string.Format("{0}: '{1}' {2}",
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_ExpectedChars,
                        tmp,
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_DoesNotExist),
                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                        return false;
                    }

                    tmp = StrArr1[0].Substring(5, 2);
                    DataSetBm.BarCodeQuestionRow row4 = queryBarCodeQuestion.ToList().FirstOrDefault();
                    // Here a match means failure: an information code already in the table, AB in
                    // the example, is refused as a duplicate.
                    if (row4 != null)
                    {
                        MessageBox.Show(string.Format("{0}: '{1}'",
                        net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_InformationCodeAlreadyExist,
                        tmp),
                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                        return false;
                    }

                    // StopText starts empty, so a line without a stop text still sets a non-null
                    // value.
                    DataSetBm.BarCodeQuestionRow NewRow = dataSetBm1.BarCodeQuestion.NewBarCodeQuestionRow();
                    NewRow.PointOfTimeId = row1.Id;
                    NewRow.RepeatCountId = row2.Id;
                    NewRow.CharacterCountId = row3.Id;
                    NewRow.InformationCode = StrArr1[0].Substring(5, 2);
                    NewRow.StartText = StrArr1[1];
                    NewRow.Explain = NewRow.InformationCode + " - " + NewRow.StartText;
                    NewRow.StopText = "";
                    // The row is added before the references below store NewRow.Id.
                    dataSetBm1.BarCodeQuestion.AddBarCodeQuestionRow(NewRow);
                    
                    // The third part gives either a stop text or a validator list, never both.
                    // !END! yields END, the text between the first two exclamation marks. A part
                    // starting with ; is read as validators, and anything else, including an empty
                    // part, adds nothing more.
                    if (StrArr1[2].StartsWith("!"))
                    {
                        NewRow.StopText = StrArr1[2].Split('!')[1];
                    }
                    else if (StrArr1[2].StartsWith(";"))
                    {
                        // For ;%03,&12 this gives %03 and &12. Only trailing whitespace is
                        // trimmed, so an item with a leading space has length 4 and is skipped, as
                        // is any item not exactly three characters long.
                        string[] StrArr2 = StrArr1[2].Remove(0, 1).Split(',');
                        for (int i = 0; i < StrArr2.Length; i++)
                        {
                            StrArr2[i] = StrArr2[i].TrimEnd();
                            if (StrArr2[i].Length == 3)
                            {
                                // The two digits become the validator CfgId: 3 for %03 and 12 for
                                // &12. queryAbsVal or queryRelVal reads intTmp when its ToList
                                // runs. Non-digit text throws, and the catch returns false while
                                // the question row and any references added so far stay in the
                                // dataset.
                                intTmp = Convert.ToInt32(StrArr2[i].Substring(1, 2));
                                if (StrArr2[i].StartsWith("%"))
                                {
                                    // % refers to an absolute validator and & to a relative one.
                                    // An item starting with any other character is ignored.
                                    DataSetBm.AbsoluteValidatorRow AbsValRow = queryAbsVal.ToList().FirstOrDefault();
                                    if (AbsValRow != null)
                                    {
                                        DataSetBm.AbsoluteRefRow NewAbsRefRow = dataSetBm1.AbsoluteRef.NewAbsoluteRefRow();
                                        NewAbsRefRow.AbsoluteValidatorId = AbsValRow.Id;
                                        NewAbsRefRow.BarCodeQuestionId = NewRow.Id;
                                        dataSetBm1.AbsoluteRef.AddAbsoluteRefRow(NewAbsRefRow);
                                    }
                                    else
                                    {
                                        // An unknown validator is reported but does not fail the
                                        // line, which still returns true.
                                        MessageBox.Show(string.Format("{0}: {1} {2}",
                                            net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_AbsoluteValidator,
                                            intTmp,
                                            net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_DoesNotExist),
                                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                                    }
                                }
                                else if (StrArr2[i].StartsWith("&"))
                                {
                                    DataSetBm.RelativeValidatorRow RelValRow = queryRelVal.ToList().FirstOrDefault();
                                    if (RelValRow != null)
                                    {
                                        DataSetBm.RelativeRefRow NewRelRefRow = dataSetBm1.RelativeRef.NewRelativeRefRow();
                                        NewRelRefRow.RelativeValidatorId = RelValRow.Id;
                                        NewRelRefRow.BarCodeQuestionId = NewRow.Id;
                                        dataSetBm1.RelativeRef.AddRelativeRefRow(NewRelRefRow);
                                    }
                                    else
                                    {
                                        MessageBox.Show(string.Format("{0}: {1} {2}",
                                            net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_RelativeValidator,
                                            intTmp,
                                            net.gartaren.BmCom.CurrentCulture._Sentences.DSHandler_BarCodeQuestion_DoesNotExist),
                                        net.gartaren.BmCom.CurrentCulture._Sentences.General_Note);
                                    }
                                }
                            }
                        }
                    }                                       
                    return true;
                }
                catch
                {
                }
            }
            return false;
        }


        public static void BuildConfigLine(DataSetBm dataSetBm1, DataSetBm.BarCodeQuestionRow row, StringBuilder sb)
        {
            // The three codes and the information code are written with no separators, because
            // ParseConfigLine reads them back by position. The start text follows in double
            // quotes, as in #P105AB"Enter code".
            sb.Append("#" +
                                row.PointOfTimeRow.CfgId +
                                row.RepeatCountRow.CfgId +
                                row.CharacterCountRow.CfgId +
                                row.InformationCode +
                                "\"" + row.StartText + "\"");

            // The stop text is wrapped in exclamation marks, adding only those missing: END and
            // !END both become !END!.
            if (row.StopText != null && row.StopText.Length > 0)
            {
                if (!row.StopText.StartsWith("!"))
                {
                    sb.Append("!");
                }
                sb.Append(row.StopText);
                if (!row.StopText.EndsWith("!"))
                {
                    sb.Append("!");
                }
            }

            var AbsRef =
                from m in dataSetBm1.AbsoluteRef
                where m.BarCodeQuestionId == row.Id
                select m;

            var RelRef =
                from m in dataSetBm1.RelativeRef
                where m.BarCodeQuestionId == row.Id
                select m;

            List<DataSetBm.AbsoluteRefRow> AbsoluteRefList = AbsRef.ToList();
            List<DataSetBm.RelativeRefRow> RelativeRefList = RelRef.ToList();

            // flag is shared by both loops, so only the very first reference gets ; and every
            // later one, absolute or relative, gets a comma. Absolute 3 with relative 12 gives
            // ;%03,&12.
            bool flag = true;
            if (AbsoluteRefList.Count > 0 || RelativeRefList.Count > 0)
            {
                foreach (var absrow in AbsoluteRefList)
                {
                    if (flag)
                    {
                        // D2 pads to two digits, so 3 becomes 03, matching the three-character
                        // items ParseConfigLine accepts. A CfgId of 100 or more gives a longer
                        // item that the parser skips.
                        sb.Append(string.Format(";%{0}", absrow.AbsoluteValidatorRow.CfgId.ToString("D2")));
                    }
                    else
                    {
                        sb.Append(string.Format(",%{0}", absrow.AbsoluteValidatorRow.CfgId.ToString("D2")));
                    }
                    flag = false;
                }
                foreach (var relrow in RelativeRefList)
                {
                    if (flag)
                    {
                        sb.Append(string.Format(";&{0}", relrow.RelativeValidatorRow.CfgId.ToString("D2")));
                    }
                    else
                    {
                        sb.Append(string.Format(",&{0}", relrow.RelativeValidatorRow.CfgId.ToString("D2")));
                    }
                    flag = false;
                }
            }
            sb.Append("\r\n");            
        }
        
    }
}
