/*
 * Converts a mixer configuration between a typed DataSet and a line-based text format in which
 * each line starts with a tag ($01–$05, %, & or #) followed by a double-quoted value. DSHandler
 * drives both directions. BuildConfig reads the single BioMixer settings row, then the referenced
 * validators, then the barcode questions, and hands each item to a static handler class that
 * appends one line. ParseConfig first rebuilds the default table content, then dispatches each
 * line by its prefix to the matching handler's ParseConfigLine. All handlers edit the shared
 * DataSet in place, and the settings handlers write to its first BioMixer row.
 */
using System;
using net.gartaren.BmCom;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BmCom
{
  public class DSHandler
  {
    /// <summary>
    /// DataSet supplied by the caller; every method here reads and mutates it in place rather than
    /// working on a copy.
    /// </summary>
    private DataSetBm dataSetBm1;

    public DSHandler(DataSetBm _dataSetBm1)
    {
      this.dataSetBm1 = _dataSetBm1;
    }

    /// <summary>
    /// Appends lines in a fixed order: identity, wildcard, password, EBV, rewind, absolute
    /// validators, relative validators, then questions. Returns null when the EBV handler reports
    /// failure or a validator list exceeds 20. It also returns null when any exception occurs, and
    /// only that case shows the generic message.
    /// </summary>
    public string BuildConfig()
    {
      StringBuilder builder = new StringBuilder();
      try
      {
        // With an empty BioMixer table Row is null, so the next line throws and control goes to
        // the catch block.
        DataSetBm.BioMixerRow Row = this.dataSetBm1.BioMixer.FirstOrDefault<DataSetBm.BioMixerRow>();
        Handler_MixerIdentity.BuildConfigLine(Row.MixerIdentity, builder);
        Handler_MixerWildCard.BuildConfigLine(Row.MixerWildCard, builder);
        Handler_MixerPassword.BuildConfigLine(Row.MixerPassword, builder);
        // The EBV line is produced only when UseEBV is set; a false result from its handler aborts
        // the whole build without a message from this method.
        if ((Row.UseEBV) && (!Handler_EBV.BuildConfigLine(dataSetBm1, Row, builder))) { return null; }
        Handler_BarCodeRewind.BuildConfigLine(Row.BarCodeRewind, builder);

        // Resets every validator number to -1 so the validator BuildConfigLine methods renumber
        // from 1 in output order. Validators not reached through a ref row keep -1 and are not
        // written.
        foreach (DataSetBm.AbsoluteValidatorRow avRow in this.dataSetBm1.AbsoluteValidator)
        {
          avRow.CfgId = -1;
        }
        foreach (DataSetBm.RelativeValidatorRow rvRow in dataSetBm1.RelativeValidator)
        {
          rvRow.CfgId = -1;
        }

        // Only validators referenced by at least one AbsoluteRef row are emitted. More than 20
        // distinct ones stops the build.
        List<DataSetBm.AbsoluteValidatorRow> avList = this.GetAbsoluteControls();
        if (avList.Count > 20)
        {
          MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text1_1, CurrentCulture._Sentences.General_Note);
          return null;
        }
        foreach (DataSetBm.AbsoluteValidatorRow avRow in avList)
        {
          Handler_AbsoluteControl.BuildConfigLine(this.dataSetBm1, avRow, builder);
        }
        List<DataSetBm.RelativeValidatorRow> rvList = this.GetRelativeControls();
        if (rvList.Count > 20)
        {
          MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text2_1, CurrentCulture._Sentences.General_Note);
          return null;
        }
        foreach (DataSetBm.RelativeValidatorRow rvRow in rvList)
        {
          Handler_RelativeControl.BuildConfigLine(this.dataSetBm1, rvRow, builder);
        }

        // Questions are written in ascending SortOrder, not in table order.
        foreach (DataSetBm.BarCodeQuestionRow Row2 in this.dataSetBm1.BarCodeQuestion.OrderBy<DataSetBm.BarCodeQuestionRow, int>(m => m.SortOrder).ToList<DataSetBm.BarCodeQuestionRow>())
        {
          Handler_BarCodeQuestion.BuildConfigLine(this.dataSetBm1, Row2, builder);
        }
        return builder.ToString();

      }
      catch
      {
        MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text3_1, CurrentCulture._Sentences.General_Note);
      }
      return null;
    }

    /// <summary>
    /// Returns true when a line failed and false on success. The dataset is cleared before parsing,
    /// so a failed parse leaves it holding only the lines applied before the failure.
    /// </summary>
    public bool ParseConfig(string CfgStr, BloodMixer _BloodMixer)
    {
      CreateDefaultTableContent(_BloodMixer);
      // The EBV line is held back and parsed after the loop. Its handler therefore runs after
      // every other line has been applied, wherever $04 appears in the text. If several $04 lines
      // exist, the last one is used.
      string strEBV = null;
      System.IO.StringReader reader = new System.IO.StringReader(CfgStr);
      string line = "";
      bool Failure = false;
      // Stops at the first failing line, leaving that line in `line` for the error message. If
      // only the EBV parse fails, `line` is already null here, so the message shows no line text.
      while ((!Failure) && ((line = reader.ReadLine()) != null))
      {
        // Blank lines are skipped, and lines with an unrecognised prefix fall through every branch
        // and are ignored.
        if (line.Length <= 0) { continue; }

        if (line.StartsWith("$01"))
        {
          Failure = !Handler_MixerIdentity.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("$02")) // Wildcard
        {
          Failure = !Handler_MixerWildCard.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("$03")) // Password
        {
          Failure = !Handler_MixerPassword.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("$04[")) // EBV
        {
          strEBV = line;
        }
        else if (line.StartsWith("$05")) // BarcodeRewind
        {
          Failure = !Handler_BarCodeRewind.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("%"))
        {
          Failure = !Handler_AbsoluteControl.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("&"))
        {
          Failure = !Handler_RelativeControl.ParseConfigLine(line, this.dataSetBm1);
        }
        else if (line.StartsWith("#"))
        {
          Failure = !Handler_BarCodeQuestion.ParseConfigLine(line, this.dataSetBm1);
        }

      } // while


      if ((Failure == false) && (strEBV != null))
      {
        Failure = !Handler_EBV.ParseConfigLine(strEBV, this.dataSetBm1);
      }

      reader.Dispose();

      if (Failure)
      {
        MessageBox.Show(String.Format("{0}:\r\n{1}",
                                      CurrentCulture._Sentences.DSHandler_MessageBox_Text4_1,
                                      line),
                        CurrentCulture._Sentences.General_Note);
      }
      return Failure;
    }


    /// <summary>
    /// Collects the distinct validator rows referenced by AbsoluteRef and returns them sorted by
    /// Id. Contains compares row references, so two ref rows pointing to the same validator yield
    /// one entry.
    /// </summary>
    private List<DataSetBm.AbsoluteValidatorRow> GetAbsoluteControls()
    {
      List<DataSetBm.AbsoluteValidatorRow> retVal = new List<DataSetBm.AbsoluteValidatorRow>();
      foreach (DataSetBm.AbsoluteRefRow arRow in dataSetBm1.AbsoluteRef.Select(m => m).ToList<DataSetBm.AbsoluteRefRow>())
      {
        if (!retVal.Contains(arRow.AbsoluteValidatorRow))
        {
          retVal.Add(arRow.AbsoluteValidatorRow);
        }
      }
      return retVal.OrderBy<DataSetBm.AbsoluteValidatorRow, int>(x => x.Id).ToList<DataSetBm.AbsoluteValidatorRow>();
    }

    /// <summary>
    /// Same approach as GetAbsoluteControls, applied to RelativeRef and the relative validators.
    /// </summary>
    private List<DataSetBm.RelativeValidatorRow> GetRelativeControls()
    {
      List<DataSetBm.RelativeValidatorRow> retVal = new List<DataSetBm.RelativeValidatorRow>();
      foreach (DataSetBm.RelativeRefRow rvRow in dataSetBm1.RelativeRef.Select(m => m).ToList<DataSetBm.RelativeRefRow>())
      {
        if (!retVal.Contains(rvRow.RelativeValidatorRow))
        {
          retVal.Add(rvRow.RelativeValidatorRow);
        }
      }
      return retVal.OrderBy<DataSetBm.RelativeValidatorRow, int>(x => x.Id).ToList<DataSetBm.RelativeValidatorRow>();
    }



    /// <summary>
    /// Empties all twelve tables, refills the lookup tables with their config codes and localized
    /// texts, and adds one BioMixer row with defaults. ParseConfig depends on this row existing
    /// because the settings handlers fail when it is missing.
    /// </summary>
    public void CreateDefaultTableContent(BloodMixer _BloodMixer)
    {
      dataSetBm1.BioMixer.Clear();
      dataSetBm1.HeightUnit.Clear();
      dataSetBm1.WeightUnit.Clear();
      dataSetBm1.Formula.Clear();
      dataSetBm1.AbsoluteRef.Clear();
      dataSetBm1.RelativeRef.Clear();
      dataSetBm1.AbsoluteValidator.Clear();
      dataSetBm1.RelativeValidator.Clear();
      dataSetBm1.CharacterCount.Clear();
      dataSetBm1.PointOfTime.Clear();
      dataSetBm1.RepeatCount.Clear();
      dataSetBm1.BarCodeQuestion.Clear();

      AddWeight("K", CurrentCulture._Sentences.DSHandler_DefaultTable_kg);
      AddWeight("L", CurrentCulture._Sentences.DSHandler_DefaultTable_lbs);
      AddHeight("C", CurrentCulture._Sentences.DSHandler_DefaultTable_cm);
      AddHeight("I", CurrentCulture._Sentences.DSHandler_DefaultTable_inch);
      AddFormula("NAD", CurrentCulture._Sentences.DSHandler_DefaultTable_Nadler);
      AddFormula("HOL", CurrentCulture._Sentences.DSHandler_DefaultTable_SteinHolmes);
      AddPointOfTime("0", CurrentCulture._Sentences.DSHandler_DefaultTable_BeforeCollection);
      AddPointOfTime("1", CurrentCulture._Sentences.DSHandler_DefaultTable_AfterCollection);
      AddPointOfTime("2", CurrentCulture._Sentences.DSHandler_DefaultTable_BeforeCollectionCW);
      AddPointOfTime("3", CurrentCulture._Sentences.DSHandler_DefaultTable_AfterCollectionCW);

      AddRepeatCount("0", CurrentCulture._Sentences.DSHandler_DefaultTable_SingleQuestion);
      // Together with "0", this yields repeat codes "0" to "9".
      for (int i = 1; i < 10; i++)
      {
        AddRepeatCount(i.ToString(), String.Format("{0} {1} {2}", 
                                                   CurrentCulture._Sentences.DSHandler_DefaultTable_RepeatQuestion,
                                                   i.ToString(),
                                                   CurrentCulture._Sentences.DSHandler_DefaultTable_RepeatQuestionTimes));
      }
      AddCharacterCount("99", CurrentCulture._Sentences.DSHandler_DefaultTable_DynamicLength);
      // The D2 format gives two-digit codes "01" to "17", alongside the special code "99".
      for (int i = 1; i < 18; i++)
      {
        AddCharacterCount(i.ToString("D2"), String.Format("{0} {1} {2}", 
                                                          CurrentCulture._Sentences.DSHandler_DefaultTable_Expecting, 
                                                          i.ToString("D2"), 
                                                          CurrentCulture._Sentences.DSHandler_DefaultTable_ExpectingCharacters));
      }

      DataSetBm.BioMixerRow BioMixerRow1 = dataSetBm1.BioMixer.NewBioMixerRow();
      BioMixerRow1.MixerIdentity = "";
      BioMixerRow1.MixerPassword = "";
      BioMixerRow1.MixerWildCard = "";
      // FirstOrDefault returns the first row added above, so the defaults are the NAD formula, the
      // "K" weight unit and the "C" height unit.
      BioMixerRow1.FormulaId = this.dataSetBm1.Formula.FirstOrDefault<DataSetBm.FormulaRow>().Id;
      BioMixerRow1.WeightUnitId = this.dataSetBm1.WeightUnit.FirstOrDefault<DataSetBm.WeightUnitRow>().Id;
      BioMixerRow1.HeightUnitId = this.dataSetBm1.HeightUnit.FirstOrDefault<DataSetBm.HeightUnitRow>().Id;
      BioMixerRow1.MaleText = CurrentCulture._Sentences.DSHandler_DefaultTable_Male;
      BioMixerRow1.FemaleText = CurrentCulture._Sentences.DSHandler_DefaultTable_Female;
      BioMixerRow1.SampleVolume = 0;
      BioMixerRow1.MinVolume = 0;
      BioMixerRow1.MaxVolume = 0;
      BioMixerRow1.UseEBV = false;
      // Only BM550 gets "REW" as its default. The empty string used otherwise is skipped by
      // Handler_BarCodeRewind.BuildConfigLine, so no $05 line is written.
      if (_BloodMixer == BloodMixer.BM550)
      {
        BioMixerRow1.BarCodeRewind = "REW";
      }
      else
      {
        BioMixerRow1.BarCodeRewind = "";
      }
      dataSetBm1.BioMixer.AddBioMixerRow(BioMixerRow1);
    }


    /// <summary>
    /// CfgId is the code used in the config text; Text is the localized label for display. The
    /// other Add helpers follow the same pattern for their tables.
    /// </summary>
    private void AddWeight(string CfgId, string text)
    {
      DataSetBm.WeightUnitRow Row = dataSetBm1.WeightUnit.NewWeightUnitRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.WeightUnit.Rows.Add(Row);
    }
    private void AddHeight(string CfgId, string text)
    {
      DataSetBm.HeightUnitRow Row = dataSetBm1.HeightUnit.NewHeightUnitRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.HeightUnit.Rows.Add(Row);
    }
    private void AddFormula(string CfgId, string text)
    {
      DataSetBm.FormulaRow Row = dataSetBm1.Formula.NewFormulaRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.Formula.Rows.Add(Row);
    }
    private void AddPointOfTime(string CfgId, string text)
    {
      DataSetBm.PointOfTimeRow Row = dataSetBm1.PointOfTime.NewPointOfTimeRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.PointOfTime.Rows.Add(Row);
    }
    private void AddRepeatCount(string CfgId, string text)
    {
      DataSetBm.RepeatCountRow Row = dataSetBm1.RepeatCount.NewRepeatCountRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.RepeatCount.Rows.Add(Row);
    }
    private void AddCharacterCount(string CfgId, string text)
    {
      DataSetBm.CharacterCountRow Row = dataSetBm1.CharacterCount.NewCharacterCountRow();
      Row.Text = text;
      Row.CfgId = CfgId;
      dataSetBm1.CharacterCount.Rows.Add(Row);
    }
  }


  #region SubHandler classes
  /// <summary>
  /// Each handler class pairs one tag with a parser and a builder for its line. The settings
  /// handlers also offer ValidateUserInput, which shows a message when it returns false.
  /// </summary>
  public static class Handler_MixerIdentity
  {
    public static bool ValidateUserInput(string userInput)
    {
      // Accepts 1 to 8 characters; null or empty is rejected.
      if ((userInput == null) || (userInput.Length <= 0) || (userInput.Length >= 9))
      {
        MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text5_1, CurrentCulture._Sentences.General_Note);
        return false;
      }
      return true;
    }

    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      // Splitting on the double quote turns `$01"AB12"` into ["$01", "AB12", ""], so the value is
      // element 1 and anything after the closing quote is ignored.
      string[] arData = cfgLine.Split(new char[] { '\"' });
      // Unlike ValidateUserInput, parsing also accepts an empty identity, since length 0 is below
      // 9.
      if ((arData.Length >= 2) && (arData[1].Length < 9))
      {
        DataSetBm.BioMixerRow Row = dataSetBm1.BioMixer.FirstOrDefault<DataSetBm.BioMixerRow>();
        if (Row != null)
        {
          Row.MixerIdentity = arData[1];
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Written even when empty, producing `$01""`, whereas the other settings builders omit empty
    /// values.
    /// </summary>
    public static void BuildConfigLine(string str, StringBuilder sb)
    {
      sb.Append(String.Format("$01\"{0}\"\r\n", str));
    }
  }

  public static class Handler_MixerWildCard
  {
    public static bool ValidateUserInput(string userInput)
    {
      // Only an empty or single-character wildcard passes.
      if ((userInput.Length < 2)) { return true; }
      MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text6_1, CurrentCulture._Sentences.General_Note);
      return false;
    }

    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      string[] arData = cfgLine.Split(new char[] { '\"' });
      if ((arData.Length >= 2) && (arData[1].Length <= 1))
      {
        DataSetBm.BioMixerRow Row = dataSetBm1.BioMixer.FirstOrDefault<DataSetBm.BioMixerRow>();
        if (Row != null)
        {
          Row.MixerWildCard = arData[1];
          return true;
        }
      }
      return false;
    }
    public static void BuildConfigLine(string str, StringBuilder sb)
    {
      // An empty wildcard produces no line. On parse the field keeps the default "" set by
      // CreateDefaultTableContent.
      if ((str != null) && (str.Length > 0))
      {
        sb.Append(String.Format("$02\"{0}\"\r\n", str));
      }
    }
  }

  public static class Handler_MixerPassword
  {
    public static bool ValidateUserInput(string userInput)
    {
      // Up to 10 characters; an empty password is allowed.
      if ((userInput != null) && (userInput.Length < 11))
      {
        return true;
      }
      MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text7_1, CurrentCulture._Sentences.General_Note);
      return false;
    }
    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      string[] arData = cfgLine.Split(new char[] { '\"' });
      if ((arData.Length >= 2) && (arData[1].Length < 11))
      {
        DataSetBm.BioMixerRow Row = dataSetBm1.BioMixer.FirstOrDefault<DataSetBm.BioMixerRow>();
        if (Row != null)
        {
          Row.MixerPassword = arData[1];
          return true;
        }
      }
      return false;
    }
    public static void BuildConfigLine(string str, StringBuilder sb)
    {
      if ((str != null) && (str.Length > 0))
      {
        sb.Append(String.Format("$03\"{0}\"\r\n", str));
      }
    }
  }

  public static class Handler_BarCodeRewind
  {
    public static bool ValidateUserInput(string userInput)
    {
      if ((userInput != null) && (userInput.Length < 11))
      {
        return true;
      }
      MessageBox.Show(CurrentCulture._Sentences.DSHandler_MessageBox_Text7_1, CurrentCulture._Sentences.General_Note);
      return false;
    }
    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      string[] arData = cfgLine.Split(new char[] { '\"' });
      // Rewind values up to 10 characters are accepted, matching ValidateUserInput.
      if ((arData.Length >= 2) && (arData[1].Length < 11))
      {
        DataSetBm.BioMixerRow Row = dataSetBm1.BioMixer.FirstOrDefault<DataSetBm.BioMixerRow>();
        if (Row != null)
        {
          Row.BarCodeRewind = arData[1];
          return true;
        }
      }
      return false;
    }
    public static void BuildConfigLine(string str, StringBuilder sb)
    {
      if ((str != null) && (str.Length > 0))
      {
        sb.Append(String.Format("$05\"{0}\"\r\n", str));
      }
    }
  }

  public static class Handler_AbsoluteControl
  {
    /// <summary>
    /// Adds one absolute validator from a line such as `%03"AB"05`, which gives CfgId 3,
    /// MustContain "AB" and StartIndex 5. A non-numeric field throws inside the try and yields
    /// false. A CfgId already present also yields false, which stops the whole ParseConfig.
    /// </summary>
    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      string[] arData = cfgLine.Split(new char[] { '\"' });
      // Exactly two quotes are required, and the tag part must be three characters: the symbol
      // plus a two-digit number.
      if ((arData.Length == 3) && (arData[0].Length == 3))
      {
        try
        {
          DataSetBm.AbsoluteValidatorRow avRow = dataSetBm1.AbsoluteValidator.NewAbsoluteValidatorRow();

          avRow.CfgId = Convert.ToInt32(arData[0].Remove(0, 1));
          avRow.MustContain = arData[1];
          avRow.StartIndex = Convert.ToInt32(arData[2]);
          avRow.Explain = String.Format("{0}: {1} {2}: {3}",
                                        CurrentCulture._Sentences.DSHandler_AbsoluteValidator_MustContain, 
                                        avRow.MustContain,
                                        CurrentCulture._Sentences.DSHandler_AbsoluteValidator_AtIndex,
                                        avRow.StartIndex.ToString());

          if (dataSetBm1.AbsoluteValidator.Where<DataSetBm.AbsoluteValidatorRow>(m => m.CfgId == avRow.CfgId).ToList<DataSetBm.AbsoluteValidatorRow>().Count == 0)
          {
            dataSetBm1.AbsoluteValidator.AddAbsoluteValidatorRow(avRow);
            return true;
          }
        }
        catch
        {
        }
      }
      return false;
    }

    /// <summary>
    /// Numbers a validator whose CfgId was reset to -1 as one more than the current maximum. Right
    /// after the reset in BuildConfig the maximum is -1, so the first validator gets 1 and the next
    /// gets 2.
    /// </summary>
    public static void BuildConfigLine(DataSetBm dataSetBm1, DataSetBm.AbsoluteValidatorRow row, StringBuilder sb)
    {
      // pick a number for the validator if not already set but increment by one on each new pick
      if (row.CfgId == -1)
      {
        int maxCfgId = dataSetBm1.AbsoluteValidator.Select(m => m.CfgId).Max();
        if (maxCfgId > 0)
          row.CfgId = maxCfgId + 1;
        else
          row.CfgId = 1;
      }
      // Produces for example `%01"AB"05`, with both numbers padded to two digits.
      sb.Append(String.Format("%{0}\"{1}\"{2}\r\n", row.CfgId.ToString("D2"), row.MustContain, row.StartIndex.ToString("D2")));
    }
  }

  public static class Handler_RelativeControl
  {
    /// <summary>
    /// Same layout as the absolute line, but only the length of the quoted text is kept.
    /// `&amp;02"***"04` gives CfgId 2, RelevantCount 3 and StartIndex 4, and the characters
    /// themselves are discarded.
    /// </summary>
    public static bool ParseConfigLine(string cfgLine, DataSetBm dataSetBm1)
    {
      string[] arData = cfgLine.Split(new char[] { '\"' });
      if ((arData.Length == 3) && (arData[0].Length == 3))
      {
        try
        {
          DataSetBm.RelativeValidatorRow rvRow = dataSetBm1.RelativeValidator.NewRelativeValidatorRow();
          rvRow.CfgId = Convert.ToInt32(arData[0].Remove(0, 1));
          rvRow.RelevantCount = arData[1].Length;
          rvRow.StartIndex = Convert.ToInt32(arData[2]);
          rvRow.Explain = String.Format("{0}: {1} {2}: {3}",
                                        CurrentCulture._Sentences.DSHandler_RelativeValidator_IdenticalCharacters,
                                        rvRow.RelevantCount.ToString(),
                                        CurrentCulture._Sentences.DSHandler_RelativeValidator_AtIndex,
                                        rvRow.StartIndex.ToString());

          if (dataSetBm1.RelativeValidator.Where<DataSetBm.RelativeValidatorRow>(m => m.CfgId == rvRow.CfgId).ToList<DataSetBm.RelativeValidatorRow>().Count == 0)
          {
            dataSetBm1.RelativeValidator.AddRelativeValidatorRow(rvRow);
            return true;
          }
        }
        catch
        {
        }
      }
      return false;
    }

    /// <summary>
    /// Numbering follows the same scheme as the absolute builder.
    /// </summary>
    public static void BuildConfigLine(DataSetBm dataSetBm1, DataSetBm.RelativeValidatorRow row, StringBuilder sb)
    {
      // pick a number for the validator if not already set but increment by one on each new pick
      if (row.CfgId == -1)
      {
        int maxCfgId = dataSetBm1.RelativeValidator.Select(m => m.CfgId).Max();
        if (maxCfgId > 0)
          row.CfgId = maxCfgId + 1;
        else
          row.CfgId = 1;
      }

      // Writes RelevantCount asterisks between the quotes. A count of 3 with StartIndex 4 gives
      // `&01"***"04`, which parses back to the same count.
      sb.Append(String.Format("&{0}\"", row.CfgId.ToString("D2")));
      for (int i = 0; i < row.RelevantCount; i++)
      {
        sb.Append("*");
      }
      sb.Append(String.Format("\"{0}\r\n", row.StartIndex.ToString("D2")));
    }
  }
  #endregion
}
