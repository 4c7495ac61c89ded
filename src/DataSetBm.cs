/*
 * Builds an in-memory model of a mixer configuration as twelve typed tables joined by ten named
 * relations. The constructor runs InitClass, which creates every table, adds it to the DataSet and
 * only then links the tables, because a relation can join only tables that already belong to the
 * same DataSet. Five lookup tables share one shape: an automatic Id, a CfgId and a Text. Each
 * table derives from BmDataTable, which supplies typed enumeration and the column helpers. Each
 * row class reads its cells through the shared GetValue, so a cell that was never set throws
 * instead of returning a default. With constraints on, parent rows must be added before the rows
 * that point at them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace BmCom
{
    /// <summary>
    /// The typed DataSet of the configuration tool: one BioMixer row with the mixer settings, the
    /// fixed lookup tables the configuration text refers to by CfgId, the barcode questions and
    /// their absolute and relative validators. DSHandler turns a configuration text into these
    /// tables and back.
    /// </summary>
    [DesignerCategory("code")]
    [ToolboxItem(true)]
    public partial class DataSetBm : DataSet
    {
        /// <summary>
        /// InitClass fills each of these fields once, and the public properties below return the
        /// same table instance for the life of the DataSet. A caller may therefore keep a table
        /// reference across edits, and the rows stay reachable through it.
        /// </summary>
        private BioMixerDataTable tableBioMixer;
        private WeightUnitDataTable tableWeightUnit;
        private HeightUnitDataTable tableHeightUnit;
        private FormulaDataTable tableFormula;
        private PointOfTimeDataTable tablePointOfTime;
        private RepeatCountDataTable tableRepeatCount;
        private CharacterCountDataTable tableCharacterCount;
        private BarCodeQuestionDataTable tableBarCodeQuestion;
        private AbsoluteValidatorDataTable tableAbsoluteValidator;
        private RelativeValidatorDataTable tableRelativeValidator;
        private AbsoluteRefDataTable tableAbsoluteRef;
        private RelativeRefDataTable tableRelativeRef;

        /// <summary>
        /// InitClass does all the building, so a new DataSetBm already has every table, column, key
        /// and relation in place. All twelve tables start empty. Nothing here adds lookup rows or
        /// the BioMixer row, so callers must add them before they read or link anything.
        /// </summary>
        public DataSetBm()
        {
            // BeginInit and EndInit, from ISupportInitialize, wrap the whole build so the DataSet
            // treats it as one initialisation. EndInit runs only after InitClass has added every
            // table and relation.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        /// <summary>
        /// The Browsable and DesignerSerializationVisibility attributes keep each table property
        /// out of the property grid and out of designer-written code. This matches
        /// ShouldSerializeTables returning false, since the tables always come from InitClass.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BioMixerDataTable BioMixer { get { return this.tableBioMixer; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WeightUnitDataTable WeightUnit { get { return this.tableWeightUnit; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HeightUnitDataTable HeightUnit { get { return this.tableHeightUnit; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormulaDataTable Formula { get { return this.tableFormula; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointOfTimeDataTable PointOfTime { get { return this.tablePointOfTime; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RepeatCountDataTable RepeatCount { get { return this.tableRepeatCount; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CharacterCountDataTable CharacterCount { get { return this.tableCharacterCount; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BarCodeQuestionDataTable BarCodeQuestion { get { return this.tableBarCodeQuestion; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AbsoluteValidatorDataTable AbsoluteValidator { get { return this.tableAbsoluteValidator; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelativeValidatorDataTable RelativeValidator { get { return this.tableRelativeValidator; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AbsoluteRefDataTable AbsoluteRef { get { return this.tableAbsoluteRef; } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelativeRefDataTable RelativeRef { get { return this.tableRelativeRef; } }

        // The tables are built in code, so the forms designer must not write them out.
        protected override bool ShouldSerializeTables() { return false; }
        /// <summary>
        /// Relations are declared in InitClass as well, so the designer must not write them out
        /// either. Otherwise a designer-written copy would try to add relation names that already
        /// exist.
        /// </summary>
        protected override bool ShouldSerializeRelations() { return false; }

        /// <summary>
        /// The order of steps matters. First the tables are created, then added to Tables, then
        /// related. AddRelation called before the Tables.Add calls would throw, because a relation
        /// must join two tables of this DataSet. The relation names given here are the strings that
        /// the row classes later look up in ParentRelations, so renaming one here breaks those
        /// getters.
        /// </summary>
        private void InitClass()
        {
            this.DataSetName = "DataSetBm";
            // With EnforceConstraints true, each foreign key built with createConstraints true is
            // checked on every add and change. For example, adding an AbsoluteRef row whose
            // AbsoluteValidatorId matches no validator Id throws at once instead of leaving a
            // dangling link.
            this.EnforceConstraints = true;

            // All twelve tables are created before any is added, and each constructor builds its
            // own columns. A table's Id and key columns therefore exist before AddRelation refers
            // to them.
            this.tableBioMixer = new BioMixerDataTable();
            this.tableWeightUnit = new WeightUnitDataTable();
            this.tableHeightUnit = new HeightUnitDataTable();
            this.tableFormula = new FormulaDataTable();
            this.tablePointOfTime = new PointOfTimeDataTable();
            this.tableRepeatCount = new RepeatCountDataTable();
            this.tableCharacterCount = new CharacterCountDataTable();
            this.tableBarCodeQuestion = new BarCodeQuestionDataTable();
            this.tableAbsoluteValidator = new AbsoluteValidatorDataTable();
            this.tableRelativeValidator = new RelativeValidatorDataTable();
            this.tableAbsoluteRef = new AbsoluteRefDataTable();
            this.tableRelativeRef = new RelativeRefDataTable();
            // The tables are added to the DataSet in the same order they were created. The
            // relations below need every table to be added first; the order of the additions among
            // themselves does not matter to them.
            this.Tables.Add(this.tableBioMixer);
            this.Tables.Add(this.tableWeightUnit);
            this.Tables.Add(this.tableHeightUnit);
            this.Tables.Add(this.tableFormula);
            this.Tables.Add(this.tablePointOfTime);
            this.Tables.Add(this.tableRepeatCount);
            this.Tables.Add(this.tableCharacterCount);
            this.Tables.Add(this.tableBarCodeQuestion);
            this.Tables.Add(this.tableAbsoluteValidator);
            this.Tables.Add(this.tableRelativeValidator);
            this.Tables.Add(this.tableAbsoluteRef);
            this.Tables.Add(this.tableRelativeRef);

            // The mixer settings point at their unit and formula rows.
            this.AddRelation("FK_Formula_BioMixer", this.tableFormula.IdColumn, this.tableBioMixer.FormulaIdColumn, true);
            // These three relations carry foreign key constraints. A BioMixer row's WeightUnitId,
            // HeightUnitId and FormulaId must each be DBNull or match an existing Id in the lookup
            // table. A DataRelation built with constraints uses the Cascade rule by default, so
            // deleting a referenced unit or formula row also deletes the BioMixer row that points
            // at it.
            this.AddRelation("FK_WeightUnit_BioMixer", this.tableWeightUnit.IdColumn, this.tableBioMixer.WeightUnitIdColumn, true);
            this.AddRelation("FK_HeightUnit_BioMixer", this.tableHeightUnit.IdColumn, this.tableBioMixer.HeightUnitIdColumn, true);

            // Relations only, without a foreign key constraint: DSHandler.CreateDefaultTableContent
            // clears these lookup tables before the questions that point at them.
            this.AddRelation("FK_PointOfTime_BarCodeQuestion", this.tablePointOfTime.IdColumn, this.tableBarCodeQuestion.PointOfTimeIdColumn, false);
            // Because no constraint exists here, a question may hold a PointOfTimeId,
            // RepeatCountId or CharacterCountId that matches no row. In that case the matching
            // parent-row getter on BarCodeQuestionRow returns null instead of anything throwing.
            this.AddRelation("FK_RepeatCount_BarCodeQuestion", this.tableRepeatCount.IdColumn, this.tableBarCodeQuestion.RepeatCountIdColumn, false);
            this.AddRelation("FK_CharacterCount_BarCodeQuestion", this.tableCharacterCount.IdColumn, this.tableBarCodeQuestion.CharacterCountIdColumn, false);

            // A ref row links one question to one validator. Deleting a question or a validator
            // deletes its ref rows too (cascade).
            this.AddRelation("FK_AbsoluteValidator_AbsoluteRef", this.tableAbsoluteValidator.IdColumn, this.tableAbsoluteRef.AbsoluteValidatorIdColumn, true);
            // Both ref tables need their two parent rows in place first. Add the question and the
            // validator, then the ref row that joins them. The same cascade also carries a change
            // to a parent Id into the ref rows, keeping the links intact.
            this.AddRelation("FK_BarCodeQuestion_AbsoluteRef", this.tableBarCodeQuestion.IdColumn, this.tableAbsoluteRef.BarCodeQuestionIdColumn, true);
            this.AddRelation("FK_RelativeValidator_RelativeRef", this.tableRelativeValidator.IdColumn, this.tableRelativeRef.RelativeValidatorIdColumn, true);
            this.AddRelation("FK_BarCodeQuestion_RelativeRef", this.tableBarCodeQuestion.IdColumn, this.tableRelativeRef.BarCodeQuestionIdColumn, true);
        }

        /// <summary>
        /// This helper just names the relation and adds it to Relations. The name is what the typed
        /// row getters use later to find the relation in ParentRelations.
        /// </summary>
        private void AddRelation(string name, DataColumn parent, DataColumn child, bool createConstraints)
        {
            // When createConstraints is true, the DataRelation adds a ForeignKeyConstraint on the
            // child column and a unique constraint on the parent column. Each parent column here
            // is an Id primary key, which is already unique. When it is false, the relation only
            // links rows for GetParentRow and GetChildRows and checks nothing.
            this.Relations.Add(new DataRelation(name, parent, child, createConstraints));
        }

        /// <summary>
        /// The value of a typed column; a DBNull value throws StrongTypingException, as in a
        /// generated typed DataSet.
        /// </summary>
        private static T GetValue<T>(DataRow row, DataColumn column)
        {
            // The indexer returns the current version of the cell. On a row that has been deleted
            // but not yet accepted, it throws DeletedRowInaccessibleException before the DBNull
            // test below runs.
            object value = row[column];
            // A column created by AddColumn allows DBNull, and a new row starts with DBNull in
            // every column that is not auto-increment. Every typed getter therefore throws until
            // its column has been set.
            if (value == DBNull.Value)
            {
                throw new StrongTypingException(String.Format("The value for column '{0}' in table '{1}' is DBNull.",
                                                              column.ColumnName, column.Table.TableName), null);
            }
            // This is an unboxing cast, so T must match the column's DataType exactly. For
            // example, after row.SampleVolume = 250, the cell holds a boxed int and GetValue<int>
            // returns 250. On a fresh BioMixerRow, reading SampleVolume instead hits the DBNull
            // branch and throws.
            return (T)value;
        }

        #region Table base

        /// <summary>
        /// What every table of this DataSet shares: it enumerates as its typed rows (so LINQ runs
        /// on it directly), has Count, and builds its columns.
        /// </summary>
        public abstract class BmDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The table name passed in becomes DataTable.TableName. The StrongTypingException
            /// message in GetValue quotes it, and it names the table inside the DataSet.
            /// </summary>
            protected BmDataTable(string tableName) : base(tableName)
            {
            }

            /// <summary>
            /// Rows.Count includes rows that are marked Deleted but not yet accepted. After a
            /// Delete and before AcceptChanges, Count is therefore unchanged. Reading a field of
            /// such a row throws.
            /// </summary>
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// The cast to TRow always succeeds because each concrete table overrides
            /// NewRowFromBuilder to build its own row class. The enumerator walks Rows in the order
            /// they were added and yields deleted-but-unaccepted rows too. Rows keep their add
            /// order here, not their SortOrder.
            /// </summary>
            public IEnumerator<TRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                {
                    yield return (TRow)row;
                }
            }

            /// <summary>
            /// The non-generic enumerator just forwards to the typed one, so foreach and LINQ see
            /// the same rows in the same order.
            /// </summary>
            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            /// <summary>
            /// DataTable uses GetRowType as the element type of the row arrays it creates, for
            /// example from Select. Returning TRow lets those arrays hold the typed row class.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }

            /// <summary>
            /// This is a plain column. It allows DBNull and has no default value, so a new row
            /// holds DBNull until the column is set. The returned column is kept in the table's
            /// field so that rows and relations refer to it directly.
            /// </summary>
            internal DataColumn AddColumn(string name, Type type)
            {
                DataColumn column = new DataColumn(name, type);
                this.Columns.Add(column);
                return column;
            }

            /// <summary>
            /// An int column that counts up by itself from 1 on every new row.
            /// </summary>
            internal DataColumn AddAutoIncrementColumn(string name)
            {
                // With seed 1 and step 1, the rows created in a fresh table get 1, 2, 3 and so on.
                // The DataTable assigns the value itself when the row is created, so callers do
                // not write to these columns.
                DataColumn column = this.AddColumn(name, typeof(int));
                column.AutoIncrement = true;
                column.AutoIncrementSeed = 1;
                column.AutoIncrementStep = 1;
                return column;
            }

            /// <summary>
            /// The auto-increment primary key Id.
            /// </summary>
            internal DataColumn AddIdColumn()
            {
                // The Id column is the only key of a lookup, question or validator table, and it
                // is what every relation in InitClass points at as the parent column.
                DataColumn column = this.AddAutoIncrementColumn("Id");
                // A primary key cannot hold DBNull anyway; setting it explicitly makes the rule
                // visible on the column before the key is set.
                column.AllowDBNull = false;
                // The primary key makes Id unique and lets Rows.Find look up a row by its Id. An
                // add that repeats an existing Id throws a ConstraintException.
                this.PrimaryKey = new DataColumn[] { column };
                return column;
            }
        }

        #endregion

        #region BioMixer

        /// <summary>
        /// The BioMixer table has no Id and no primary key. It is only ever a child: its three id
        /// columns point at Formula, WeightUnit and HeightUnit through the constrained relations in
        /// InitClass.
        /// </summary>
        public class BioMixerDataTable : BmDataTable<BioMixerRow>
        {
            /// <summary>
            /// These column fields are internal so that InitClass can pass them to AddRelation, and
            /// so each BioMixerRow can read them through its cached table reference.
            /// </summary>
            internal DataColumn MixerIdentityColumn;
            internal DataColumn MixerPasswordColumn;
            internal DataColumn MixerWildCardColumn;
            internal DataColumn BarCodeRewindColumn;
            internal DataColumn UseEBVColumn;
            internal DataColumn FormulaIdColumn;
            internal DataColumn WeightUnitIdColumn;
            internal DataColumn HeightUnitIdColumn;
            internal DataColumn GenderQuestionIdColumn;
            internal DataColumn WeightQuestionIdColumn;
            internal DataColumn HeightQuestionIdColumn;
            internal DataColumn MaleTextColumn;
            internal DataColumn FemaleTextColumn;
            internal DataColumn SampleVolumeColumn;
            internal DataColumn MinVolumeColumn;
            internal DataColumn MaxVolumeColumn;

            /// <summary>
            /// None of these columns is auto-increment, so a new BioMixer row starts with DBNull
            /// everywhere. Each getter throws until its value has been set.
            /// </summary>
            public BioMixerDataTable() : base("BioMixer")
            {
                this.MixerIdentityColumn = this.AddColumn("MixerIdentity", typeof(string));
                this.MixerPasswordColumn = this.AddColumn("MixerPassword", typeof(string));
                this.MixerWildCardColumn = this.AddColumn("MixerWildCard", typeof(string));
                this.BarCodeRewindColumn = this.AddColumn("BarCodeRewind", typeof(string));
                // UseEBV is a bool column. Like the rest it is DBNull on a new row, so it reads as
                // an exception rather than false until it is set.
                this.UseEBVColumn = this.AddColumn("UseEBV", typeof(bool));
                // FormulaId, WeightUnitId and HeightUnitId are the child columns of the three
                // constrained relations. The three question id columns that follow have no
                // relation attached, so nothing checks them against BarCodeQuestion.
                this.FormulaIdColumn = this.AddColumn("FormulaId", typeof(int));
                this.WeightUnitIdColumn = this.AddColumn("WeightUnitId", typeof(int));
                this.HeightUnitIdColumn = this.AddColumn("HeightUnitId", typeof(int));
                this.GenderQuestionIdColumn = this.AddColumn("GenderQuestionId", typeof(int));
                this.WeightQuestionIdColumn = this.AddColumn("WeightQuestionId", typeof(int));
                this.HeightQuestionIdColumn = this.AddColumn("HeightQuestionId", typeof(int));
                this.MaleTextColumn = this.AddColumn("MaleText", typeof(string));
                this.FemaleTextColumn = this.AddColumn("FemaleText", typeof(string));
                this.SampleVolumeColumn = this.AddColumn("SampleVolume", typeof(int));
                this.MinVolumeColumn = this.AddColumn("MinVolume", typeof(int));
                this.MaxVolumeColumn = this.AddColumn("MaxVolume", typeof(int));
            }

            /// <summary>
            /// NewRow returns a detached BioMixerRow, built through NewRowFromBuilder, that belongs
            /// to this table's schema but is not yet in Rows. No constraint is checked until it is
            /// added.
            /// </summary>
            public BioMixerRow NewBioMixerRow()
            {
                return (BioMixerRow)this.NewRow();
            }

            /// <summary>
            /// Rows.Add attaches the row and checks the foreign keys at that moment. A FormulaId,
            /// WeightUnitId or HeightUnitId with no matching parent Id makes the add throw, so set
            /// those ids only after the lookup rows exist.
            /// </summary>
            public void AddBioMixerRow(BioMixerRow row)
            {
                this.Rows.Add(row);
            }

            /// <summary>
            /// DataTable calls this override whenever it needs a row, including from NewRow. This
            /// is what makes every row in this table a BioMixerRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BioMixerRow(builder);
            }
        }

        /// <summary>
        /// The typed view of one BioMixer row. Each property reads or writes one column through the
        /// columns cached on its table.
        /// </summary>
        public class BioMixerRow : DataRow
        {
            private BioMixerDataTable tableBioMixer;

            internal BioMixerRow(DataRowBuilder rb) : base(rb)
            {
                // The table is cached once at construction. A row created by this table's NewRow
                // always belongs to a BioMixerDataTable, so the cast holds.
                this.tableBioMixer = (BioMixerDataTable)this.Table;
            }

            /// <summary>
            /// Like every getter in this class, this one throws StrongTypingException while the
            /// cell is DBNull, while the setter stores the value unchecked. Setting null, as
            /// opposed to DBNull, on a string column stores DBNull, so the getter then throws.
            /// </summary>
            public string MixerIdentity
            {
                get { return GetValue<string>(this, this.tableBioMixer.MixerIdentityColumn); }
                set { this[this.tableBioMixer.MixerIdentityColumn] = value; }
            }

            public string MixerPassword
            {
                get { return GetValue<string>(this, this.tableBioMixer.MixerPasswordColumn); }
                set { this[this.tableBioMixer.MixerPasswordColumn] = value; }
            }

            public string MixerWildCard
            {
                get { return GetValue<string>(this, this.tableBioMixer.MixerWildCardColumn); }
                set { this[this.tableBioMixer.MixerWildCardColumn] = value; }
            }

            public string BarCodeRewind
            {
                get { return GetValue<string>(this, this.tableBioMixer.BarCodeRewindColumn); }
                set { this[this.tableBioMixer.BarCodeRewindColumn] = value; }
            }

            public bool UseEBV
            {
                get { return GetValue<bool>(this, this.tableBioMixer.UseEBVColumn); }
                set { this[this.tableBioMixer.UseEBVColumn] = value; }
            }

            /// <summary>
            /// This value is checked against Formula Ids only when the row is in the table. Setting
            /// a FormulaId with no matching row on an added BioMixer row throws at once.
            /// </summary>
            public int FormulaId
            {
                get { return GetValue<int>(this, this.tableBioMixer.FormulaIdColumn); }
                set { this[this.tableBioMixer.FormulaIdColumn] = value; }
            }

            public int WeightUnitId
            {
                get { return GetValue<int>(this, this.tableBioMixer.WeightUnitIdColumn); }
                set { this[this.tableBioMixer.WeightUnitIdColumn] = value; }
            }

            public int HeightUnitId
            {
                get { return GetValue<int>(this, this.tableBioMixer.HeightUnitIdColumn); }
                set { this[this.tableBioMixer.HeightUnitIdColumn] = value; }
            }

            /// <summary>
            /// The EBV question ids stay DBNull (reading them throws) until an EBV line is parsed
            /// or FormEBV saves them.
            /// </summary>
            public int GenderQuestionId
            {
                get { return GetValue<int>(this, this.tableBioMixer.GenderQuestionIdColumn); }
                set { this[this.tableBioMixer.GenderQuestionIdColumn] = value; }
            }

            public int WeightQuestionId
            {
                get { return GetValue<int>(this, this.tableBioMixer.WeightQuestionIdColumn); }
                set { this[this.tableBioMixer.WeightQuestionIdColumn] = value; }
            }

            public int HeightQuestionId
            {
                get { return GetValue<int>(this, this.tableBioMixer.HeightQuestionIdColumn); }
                set { this[this.tableBioMixer.HeightQuestionIdColumn] = value; }
            }

            public string MaleText
            {
                get { return GetValue<string>(this, this.tableBioMixer.MaleTextColumn); }
                set { this[this.tableBioMixer.MaleTextColumn] = value; }
            }

            public string FemaleText
            {
                get { return GetValue<string>(this, this.tableBioMixer.FemaleTextColumn); }
                set { this[this.tableBioMixer.FemaleTextColumn] = value; }
            }

            public int SampleVolume
            {
                get { return GetValue<int>(this, this.tableBioMixer.SampleVolumeColumn); }
                set { this[this.tableBioMixer.SampleVolumeColumn] = value; }
            }

            public int MinVolume
            {
                get { return GetValue<int>(this, this.tableBioMixer.MinVolumeColumn); }
                set { this[this.tableBioMixer.MinVolumeColumn] = value; }
            }

            public int MaxVolume
            {
                get { return GetValue<int>(this, this.tableBioMixer.MaxVolumeColumn); }
                set { this[this.tableBioMixer.MaxVolumeColumn] = value; }
            }

            /// <summary>
            /// The parent is found by matching FormulaId against Formula.Id through the named
            /// relation. The result is null when FormulaId is DBNull.
            /// </summary>
            public FormulaRow FormulaRow
            {
                get { return (FormulaRow)this.GetParentRow(this.Table.ParentRelations["FK_Formula_BioMixer"]); }
            }

            public WeightUnitRow WeightUnitRow
            {
                get { return (WeightUnitRow)this.GetParentRow(this.Table.ParentRelations["FK_WeightUnit_BioMixer"]); }
            }

            public HeightUnitRow HeightUnitRow
            {
                get { return (HeightUnitRow)this.GetParentRow(this.Table.ParentRelations["FK_HeightUnit_BioMixer"]); }
            }
        }

        #endregion

        #region WeightUnit

        /// <summary>
        /// WeightUnit, HeightUnit, Formula, PointOfTime, RepeatCount and CharacterCount all have
        /// this same three-column shape: an auto-increment Id used for links inside the DataSet, a
        /// CfgId string and a display Text.
        /// </summary>
        public class WeightUnitDataTable : BmDataTable<WeightUnitRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public WeightUnitDataTable() : base("WeightUnit")
            {
                this.IdColumn = this.AddIdColumn();
                // CfgId is a string in the lookup tables but an int in the validator tables. Code
                // that matches CfgIds across tables must compare the right types.
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            /// <summary>
            /// The returned row already has its next Id, because Id is an auto-increment column.
            /// The row still has to be added to Rows before a relation can find it.
            /// </summary>
            public WeightUnitRow NewWeightUnitRow()
            {
                return (WeightUnitRow)this.NewRow();
            }

            /// <summary>
            /// Building a WeightUnitRow here is what makes the typed enumeration of this table
            /// valid.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new WeightUnitRow(builder);
            }
        }

        /// <summary>
        /// The typed view of one weight-unit row. It is the parent of BioMixerRow.WeightUnitRow.
        /// </summary>
        public class WeightUnitRow : DataRow
        {
            private WeightUnitDataTable tableWeightUnit;

            internal WeightUnitRow(DataRowBuilder rb) : base(rb)
            {
                this.tableWeightUnit = (WeightUnitDataTable)this.Table;
            }

            /// <summary>
            /// Id has no setter. It always comes from the auto-increment column, so code never has
            /// to choose ids for new rows.
            /// </summary>
            public int Id
            {
                get { return GetValue<int>(this, this.tableWeightUnit.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tableWeightUnit.CfgIdColumn); }
                set { this[this.tableWeightUnit.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tableWeightUnit.TextColumn); }
                set { this[this.tableWeightUnit.TextColumn] = value; }
            }
        }

        #endregion

        #region HeightUnit

        /// <summary>
        /// The same lookup shape as WeightUnit. HeightUnit.Id is the parent column of
        /// BioMixer.HeightUnitId, with a constraint.
        /// </summary>
        public class HeightUnitDataTable : BmDataTable<HeightUnitRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public HeightUnitDataTable() : base("HeightUnit")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            public HeightUnitRow NewHeightUnitRow()
            {
                return (HeightUnitRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new HeightUnitRow(builder);
            }
        }

        public class HeightUnitRow : DataRow
        {
            private HeightUnitDataTable tableHeightUnit;

            internal HeightUnitRow(DataRowBuilder rb) : base(rb)
            {
                this.tableHeightUnit = (HeightUnitDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableHeightUnit.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tableHeightUnit.CfgIdColumn); }
                set { this[this.tableHeightUnit.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tableHeightUnit.TextColumn); }
                set { this[this.tableHeightUnit.TextColumn] = value; }
            }
        }

        #endregion

        #region Formula

        /// <summary>
        /// The same lookup shape as WeightUnit. Formula.Id is the parent column of
        /// BioMixer.FormulaId, with a constraint, so removing a formula row cascades to the
        /// BioMixer row that uses it.
        /// </summary>
        public class FormulaDataTable : BmDataTable<FormulaRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public FormulaDataTable() : base("Formula")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            public FormulaRow NewFormulaRow()
            {
                return (FormulaRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FormulaRow(builder);
            }
        }

        public class FormulaRow : DataRow
        {
            private FormulaDataTable tableFormula;

            internal FormulaRow(DataRowBuilder rb) : base(rb)
            {
                this.tableFormula = (FormulaDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableFormula.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tableFormula.CfgIdColumn); }
                set { this[this.tableFormula.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tableFormula.TextColumn); }
                set { this[this.tableFormula.TextColumn] = value; }
            }
        }

        #endregion

        #region PointOfTime

        /// <summary>
        /// The same lookup shape as WeightUnit. It is linked to BarCodeQuestion.PointOfTimeId
        /// without a constraint, so this table may be cleared while questions still hold its ids.
        /// </summary>
        public class PointOfTimeDataTable : BmDataTable<PointOfTimeRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public PointOfTimeDataTable() : base("PointOfTime")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            public PointOfTimeRow NewPointOfTimeRow()
            {
                return (PointOfTimeRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PointOfTimeRow(builder);
            }
        }

        public class PointOfTimeRow : DataRow
        {
            private PointOfTimeDataTable tablePointOfTime;

            internal PointOfTimeRow(DataRowBuilder rb) : base(rb)
            {
                this.tablePointOfTime = (PointOfTimeDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tablePointOfTime.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tablePointOfTime.CfgIdColumn); }
                set { this[this.tablePointOfTime.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tablePointOfTime.TextColumn); }
                set { this[this.tablePointOfTime.TextColumn] = value; }
            }
        }

        #endregion

        #region RepeatCount

        /// <summary>
        /// The same lookup shape as WeightUnit. It is linked to BarCodeQuestion.RepeatCountId
        /// without a constraint.
        /// </summary>
        public class RepeatCountDataTable : BmDataTable<RepeatCountRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public RepeatCountDataTable() : base("RepeatCount")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            public RepeatCountRow NewRepeatCountRow()
            {
                return (RepeatCountRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RepeatCountRow(builder);
            }
        }

        public class RepeatCountRow : DataRow
        {
            private RepeatCountDataTable tableRepeatCount;

            internal RepeatCountRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRepeatCount = (RepeatCountDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableRepeatCount.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tableRepeatCount.CfgIdColumn); }
                set { this[this.tableRepeatCount.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tableRepeatCount.TextColumn); }
                set { this[this.tableRepeatCount.TextColumn] = value; }
            }
        }

        #endregion

        #region CharacterCount

        /// <summary>
        /// The same lookup shape as WeightUnit. It is linked to BarCodeQuestion.CharacterCountId
        /// without a constraint.
        /// </summary>
        public class CharacterCountDataTable : BmDataTable<CharacterCountRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn TextColumn;

            public CharacterCountDataTable() : base("CharacterCount")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(string));
                this.TextColumn = this.AddColumn("Text", typeof(string));
            }

            public CharacterCountRow NewCharacterCountRow()
            {
                return (CharacterCountRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CharacterCountRow(builder);
            }
        }

        public class CharacterCountRow : DataRow
        {
            private CharacterCountDataTable tableCharacterCount;

            internal CharacterCountRow(DataRowBuilder rb) : base(rb)
            {
                this.tableCharacterCount = (CharacterCountDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableCharacterCount.IdColumn); }
            }

            public string CfgId
            {
                get { return GetValue<string>(this, this.tableCharacterCount.CfgIdColumn); }
                set { this[this.tableCharacterCount.CfgIdColumn] = value; }
            }

            public string Text
            {
                get { return GetValue<string>(this, this.tableCharacterCount.TextColumn); }
                set { this[this.tableCharacterCount.TextColumn] = value; }
            }
        }

        #endregion

        #region BarCodeQuestion

        /// <summary>
        /// This table is the parent of both ref tables. A question's Id is what AbsoluteRef and
        /// RelativeRef store, and deleting a question cascades to its ref rows.
        /// </summary>
        public class BarCodeQuestionDataTable : BmDataTable<BarCodeQuestionRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CharacterCountIdColumn;
            internal DataColumn PointOfTimeIdColumn;
            internal DataColumn RepeatCountIdColumn;
            internal DataColumn StartTextColumn;
            internal DataColumn StopTextColumn;
            internal DataColumn SortOrderColumn;
            internal DataColumn InformationCodeColumn;
            internal DataColumn ExplainColumn;

            public BarCodeQuestionDataTable() : base("BarCodeQuestion")
            {
                this.IdColumn = this.AddIdColumn();
                // These three ids point into the lookup tables, but nothing checks them. Any int,
                // or DBNull, is accepted.
                this.CharacterCountIdColumn = this.AddColumn("CharacterCountId", typeof(int));
                this.PointOfTimeIdColumn = this.AddColumn("PointOfTimeId", typeof(int));
                this.RepeatCountIdColumn = this.AddColumn("RepeatCountId", typeof(int));
                this.StartTextColumn = this.AddColumn("StartText", typeof(string));
                this.StopTextColumn = this.AddColumn("StopText", typeof(string));
                // Nothing sets the sort order of a new question, so it counts up like the Id and
                // a new question sorts last; moving a question up or down swaps two values.
                this.SortOrderColumn = this.AddAutoIncrementColumn("SortOrder");
                this.InformationCodeColumn = this.AddColumn("InformationCode", typeof(string));
                this.ExplainColumn = this.AddColumn("Explain", typeof(string));
            }

            /// <summary>
            /// Both auto-increment columns, Id and SortOrder, get their next values when the row is
            /// created. For example, the third question made in a fresh table gets Id 3 and
            /// SortOrder 3.
            /// </summary>
            public BarCodeQuestionRow NewBarCodeQuestionRow()
            {
                return (BarCodeQuestionRow)this.NewRow();
            }

            /// <summary>
            /// Adding the row checks only the primary key on Id. The lookup ids are not checked,
            /// since those relations carry no constraints.
            /// </summary>
            public void AddBarCodeQuestionRow(BarCodeQuestionRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BarCodeQuestionRow(builder);
            }
        }

        /// <summary>
        /// The typed view of one barcode question. Besides its columns, it offers get-and-set
        /// access to its three lookup parents.
        /// </summary>
        public class BarCodeQuestionRow : DataRow
        {
            private BarCodeQuestionDataTable tableBarCodeQuestion;

            internal BarCodeQuestionRow(DataRowBuilder rb) : base(rb)
            {
                this.tableBarCodeQuestion = (BarCodeQuestionDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableBarCodeQuestion.IdColumn); }
            }

            public int CharacterCountId
            {
                get { return GetValue<int>(this, this.tableBarCodeQuestion.CharacterCountIdColumn); }
                set { this[this.tableBarCodeQuestion.CharacterCountIdColumn] = value; }
            }

            public int PointOfTimeId
            {
                get { return GetValue<int>(this, this.tableBarCodeQuestion.PointOfTimeIdColumn); }
                set { this[this.tableBarCodeQuestion.PointOfTimeIdColumn] = value; }
            }

            public int RepeatCountId
            {
                get { return GetValue<int>(this, this.tableBarCodeQuestion.RepeatCountIdColumn); }
                set { this[this.tableBarCodeQuestion.RepeatCountIdColumn] = value; }
            }

            public string StartText
            {
                get { return GetValue<string>(this, this.tableBarCodeQuestion.StartTextColumn); }
                set { this[this.tableBarCodeQuestion.StartTextColumn] = value; }
            }

            public string StopText
            {
                get { return GetValue<string>(this, this.tableBarCodeQuestion.StopTextColumn); }
                set { this[this.tableBarCodeQuestion.StopTextColumn] = value; }
            }

            public int SortOrder
            {
                get { return GetValue<int>(this, this.tableBarCodeQuestion.SortOrderColumn); }
                set { this[this.tableBarCodeQuestion.SortOrderColumn] = value; }
            }

            public string InformationCode
            {
                get { return GetValue<string>(this, this.tableBarCodeQuestion.InformationCodeColumn); }
                set { this[this.tableBarCodeQuestion.InformationCodeColumn] = value; }
            }

            public string Explain
            {
                get { return GetValue<string>(this, this.tableBarCodeQuestion.ExplainColumn); }
                set { this[this.tableBarCodeQuestion.ExplainColumn] = value; }
            }

            /// <summary>
            /// The setter writes the parent's Id into PointOfTimeId through the named relation. The
            /// getter returns null when no PointOfTime row has that Id, because there is no
            /// constraint to keep the two in step.
            /// </summary>
            public PointOfTimeRow PointOfTimeRow
            {
                get { return (PointOfTimeRow)this.GetParentRow(this.Table.ParentRelations["FK_PointOfTime_BarCodeQuestion"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_PointOfTime_BarCodeQuestion"]); }
            }

            public RepeatCountRow RepeatCountRow
            {
                get { return (RepeatCountRow)this.GetParentRow(this.Table.ParentRelations["FK_RepeatCount_BarCodeQuestion"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_RepeatCount_BarCodeQuestion"]); }
            }

            public CharacterCountRow CharacterCountRow
            {
                get { return (CharacterCountRow)this.GetParentRow(this.Table.ParentRelations["FK_CharacterCount_BarCodeQuestion"]); }
                set { this.SetParentRow(value, this.Table.ParentRelations["FK_CharacterCount_BarCodeQuestion"]); }
            }
        }

        #endregion

        #region AbsoluteValidator

        /// <summary>
        /// Each absolute validator is linked to questions only through AbsoluteRef rows, which join
        /// one question to one validator. Deleting a validator cascades to those rows.
        /// </summary>
        public class AbsoluteValidatorDataTable : BmDataTable<AbsoluteValidatorRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn MustContainColumn;
            internal DataColumn StartIndexColumn;
            internal DataColumn ExplainColumn;

            public AbsoluteValidatorDataTable() : base("AbsoluteValidator")
            {
                this.IdColumn = this.AddIdColumn();
                // The int CfgId is the number the configuration text uses for this validator. It
                // is separate from Id, which only links rows inside the DataSet.
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(int));
                this.MustContainColumn = this.AddColumn("MustContain", typeof(string));
                this.StartIndexColumn = this.AddColumn("StartIndex", typeof(int));
                this.ExplainColumn = this.AddColumn("Explain", typeof(string));
            }

            public AbsoluteValidatorRow NewAbsoluteValidatorRow()
            {
                return (AbsoluteValidatorRow)this.NewRow();
            }

            public void AddAbsoluteValidatorRow(AbsoluteValidatorRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AbsoluteValidatorRow(builder);
            }
        }

        public class AbsoluteValidatorRow : DataRow
        {
            private AbsoluteValidatorDataTable tableAbsoluteValidator;

            internal AbsoluteValidatorRow(DataRowBuilder rb) : base(rb)
            {
                this.tableAbsoluteValidator = (AbsoluteValidatorDataTable)this.Table;
            }

            /// <summary>
            /// This auto-increment Id is what AbsoluteRef.AbsoluteValidatorId must match.
            /// </summary>
            public int Id
            {
                get { return GetValue<int>(this, this.tableAbsoluteValidator.IdColumn); }
            }

            /// <summary>
            /// The number in the configuration text (%NN); -1 until the next build numbers it.
            /// </summary>
            public int CfgId
            {
                get { return GetValue<int>(this, this.tableAbsoluteValidator.CfgIdColumn); }
                set { this[this.tableAbsoluteValidator.CfgIdColumn] = value; }
            }

            public string MustContain
            {
                get { return GetValue<string>(this, this.tableAbsoluteValidator.MustContainColumn); }
                set { this[this.tableAbsoluteValidator.MustContainColumn] = value; }
            }

            public int StartIndex
            {
                get { return GetValue<int>(this, this.tableAbsoluteValidator.StartIndexColumn); }
                set { this[this.tableAbsoluteValidator.StartIndexColumn] = value; }
            }

            public string Explain
            {
                get { return GetValue<string>(this, this.tableAbsoluteValidator.ExplainColumn); }
                set { this[this.tableAbsoluteValidator.ExplainColumn] = value; }
            }
        }

        #endregion

        #region RelativeValidator

        /// <summary>
        /// The same link pattern as AbsoluteValidator, through RelativeRef. It carries a
        /// RelevantCount in place of MustContain.
        /// </summary>
        public class RelativeValidatorDataTable : BmDataTable<RelativeValidatorRow>
        {
            internal DataColumn IdColumn;
            internal DataColumn CfgIdColumn;
            internal DataColumn RelevantCountColumn;
            internal DataColumn StartIndexColumn;
            internal DataColumn ExplainColumn;

            public RelativeValidatorDataTable() : base("RelativeValidator")
            {
                this.IdColumn = this.AddIdColumn();
                this.CfgIdColumn = this.AddColumn("CfgId", typeof(int));
                this.RelevantCountColumn = this.AddColumn("RelevantCount", typeof(int));
                this.StartIndexColumn = this.AddColumn("StartIndex", typeof(int));
                this.ExplainColumn = this.AddColumn("Explain", typeof(string));
            }

            public RelativeValidatorRow NewRelativeValidatorRow()
            {
                return (RelativeValidatorRow)this.NewRow();
            }

            public void AddRelativeValidatorRow(RelativeValidatorRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RelativeValidatorRow(builder);
            }
        }

        public class RelativeValidatorRow : DataRow
        {
            private RelativeValidatorDataTable tableRelativeValidator;

            internal RelativeValidatorRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRelativeValidator = (RelativeValidatorDataTable)this.Table;
            }

            public int Id
            {
                get { return GetValue<int>(this, this.tableRelativeValidator.IdColumn); }
            }

            /// <summary>
            /// The number in the configuration text (&amp;NN); -1 until the next build numbers it.
            /// </summary>
            public int CfgId
            {
                get { return GetValue<int>(this, this.tableRelativeValidator.CfgIdColumn); }
                set { this[this.tableRelativeValidator.CfgIdColumn] = value; }
            }

            public int RelevantCount
            {
                get { return GetValue<int>(this, this.tableRelativeValidator.RelevantCountColumn); }
                set { this[this.tableRelativeValidator.RelevantCountColumn] = value; }
            }

            public int StartIndex
            {
                get { return GetValue<int>(this, this.tableRelativeValidator.StartIndexColumn); }
                set { this[this.tableRelativeValidator.StartIndexColumn] = value; }
            }

            public string Explain
            {
                get { return GetValue<string>(this, this.tableRelativeValidator.ExplainColumn); }
                set { this[this.tableRelativeValidator.ExplainColumn] = value; }
            }
        }

        #endregion

        #region AbsoluteRef

        /// <summary>
        /// A ref table has no key of its own, so nothing stops two identical rows from joining the
        /// same question and validator twice.
        /// </summary>
        public class AbsoluteRefDataTable : BmDataTable<AbsoluteRefRow>
        {
            internal DataColumn AbsoluteValidatorIdColumn;
            internal DataColumn BarCodeQuestionIdColumn;

            public AbsoluteRefDataTable() : base("AbsoluteRef")
            {
                this.AbsoluteValidatorIdColumn = this.AddColumn("AbsoluteValidatorId", typeof(int));
                this.BarCodeQuestionIdColumn = this.AddColumn("BarCodeQuestionId", typeof(int));
            }

            public AbsoluteRefRow NewAbsoluteRefRow()
            {
                return (AbsoluteRefRow)this.NewRow();
            }

            /// <summary>
            /// With constraints enforced, both ids must already match an existing validator Id and
            /// question Id, or the add throws.
            /// </summary>
            public void AddAbsoluteRefRow(AbsoluteRefRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AbsoluteRefRow(builder);
            }
        }

        /// <summary>
        /// One link between a question and an absolute validator. It gives typed access to both ids
        /// and to the validator row.
        /// </summary>
        public class AbsoluteRefRow : DataRow
        {
            private AbsoluteRefDataTable tableAbsoluteRef;

            internal AbsoluteRefRow(DataRowBuilder rb) : base(rb)
            {
                this.tableAbsoluteRef = (AbsoluteRefDataTable)this.Table;
            }

            public int AbsoluteValidatorId
            {
                get { return GetValue<int>(this, this.tableAbsoluteRef.AbsoluteValidatorIdColumn); }
                set { this[this.tableAbsoluteRef.AbsoluteValidatorIdColumn] = value; }
            }

            public int BarCodeQuestionId
            {
                get { return GetValue<int>(this, this.tableAbsoluteRef.BarCodeQuestionIdColumn); }
                set { this[this.tableAbsoluteRef.BarCodeQuestionIdColumn] = value; }
            }

            /// <summary>
            /// The lookup goes through the named cascading relation. Under enforced constraints the
            /// ref cannot be in the table without its validator, so an added ref row finds its
            /// parent here.
            /// </summary>
            public AbsoluteValidatorRow AbsoluteValidatorRow
            {
                get { return (AbsoluteValidatorRow)this.GetParentRow(this.Table.ParentRelations["FK_AbsoluteValidator_AbsoluteRef"]); }
            }
        }

        #endregion

        #region RelativeRef

        /// <summary>
        /// This table mirrors AbsoluteRef for relative validators, with the same cascade from both
        /// parents.
        /// </summary>
        public class RelativeRefDataTable : BmDataTable<RelativeRefRow>
        {
            internal DataColumn RelativeValidatorIdColumn;
            internal DataColumn BarCodeQuestionIdColumn;

            public RelativeRefDataTable() : base("RelativeRef")
            {
                this.RelativeValidatorIdColumn = this.AddColumn("RelativeValidatorId", typeof(int));
                this.BarCodeQuestionIdColumn = this.AddColumn("BarCodeQuestionId", typeof(int));
            }

            public RelativeRefRow NewRelativeRefRow()
            {
                return (RelativeRefRow)this.NewRow();
            }

            /// <summary>
            /// As with AbsoluteRef, the relative validator and the question must be added before
            /// this row, or the foreign key check throws.
            /// </summary>
            public void AddRelativeRefRow(RelativeRefRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new RelativeRefRow(builder);
            }
        }

        public class RelativeRefRow : DataRow
        {
            private RelativeRefDataTable tableRelativeRef;

            internal RelativeRefRow(DataRowBuilder rb) : base(rb)
            {
                this.tableRelativeRef = (RelativeRefDataTable)this.Table;
            }

            public int RelativeValidatorId
            {
                get { return GetValue<int>(this, this.tableRelativeRef.RelativeValidatorIdColumn); }
                set { this[this.tableRelativeRef.RelativeValidatorIdColumn] = value; }
            }

            public int BarCodeQuestionId
            {
                get { return GetValue<int>(this, this.tableRelativeRef.BarCodeQuestionIdColumn); }
                set { this[this.tableRelativeRef.BarCodeQuestionIdColumn] = value; }
            }

            /// <summary>
            /// The row finds its validator through the FK_RelativeValidator_RelativeRef relation.
            /// The name must stay the same as in InitClass for this lookup to work.
            /// </summary>
            public RelativeValidatorRow RelativeValidatorRow
            {
                get { return (RelativeValidatorRow)this.GetParentRow(this.Table.ParentRelations["FK_RelativeValidator_RelativeRef"]); }
            }
        }

        #endregion
    }
}
