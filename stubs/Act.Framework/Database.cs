// Stand-in for the Act! SDK's schema types (Act.Framework.Database), which no package registry serves:
// field descriptors and the database and field managers, working on the database file that ActFramework opened.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.CustomEntities;
using Act.Framework.PickLists;

namespace Act.Framework.Database
{
    // A record type of the database; ProductServices is another name of OpportunityProduct.
    public sealed class RecordType
    {
        public static readonly RecordType Contact = new RecordType("Contact"), Company = new RecordType("Company"), Opportunity = new RecordType("Opportunity"),
            OpportunityProduct = new RecordType("OpportunityProduct"), ProductServices = OpportunityProduct, Action = new RecordType("Action");

        private readonly string name;

        private RecordType(string name) { this.name = name; }

        public override string ToString() => name;

        internal static RecordType Parse(string name) =>
            new[] { Contact, Company, Opportunity, OpportunityProduct, Action }.FirstOrDefault(r => r.name == name) ?? throw new FormatException("No record type is named " + name + ".");
    }

    public enum FieldDataType { Character, Char = Character, Boolean, YesNo = Boolean, Integer, Number, Decimal, Currency, Memo, Date, DateTime, CaseReference }

    public enum FieldProperty { Length, DecimalPrecision, PickList, FieldDescriptorAttribute, DecimalPrecisionAttribute, PickListAttribute }

    public class LengthAttribute
    {
        public LengthAttribute(int length) { Length = length; }
        internal int Length { get; }
    }

    public class DecimalPrecisionAttribute
    {
        public DecimalPrecisionAttribute(int precision, int scale) { Precision = precision; Scale = scale; }
        internal int Precision { get; }
        internal int Scale { get; }
    }

    public class PickListAttribute
    {
        public PickListAttribute(PickList pickList, bool limitToList, bool allowMultiple, bool allowAdd, bool allowEdit) { PickList = pickList; }
        internal PickList PickList { get; }
    }

    public class FieldDescriptor
    {
        public FieldDescriptor(string name, RecordType recordType, FieldDataType type) : this(name, name, recordType, type) { }

        public FieldDescriptor(string displayName, string name, RecordType recordType, FieldDataType type)
        {
            DisplayName = displayName;
            Name = name;
            RecordType = recordType;
            FieldDataType = type;
        }

        public FieldDescriptor(string displayName, string name, CustomEntityDescriptor table, FieldDataType type) : this(displayName, name, table.Parent, type)
        {
            Table = table;
        }

        internal FieldDescriptor(FieldDescriptor field) : this(field.DisplayName, field.Name, field.RecordType, field.FieldDataType)
        {
            Table = field.Table;
            Attributes = field.Attributes;
        }

        public string Name { get; }
        public string DisplayName { get; }
        public string Alias => DisplayName;
        public string FieldName => DisplayName;
        public string FieldID => Name;
        public FieldDataType FieldDataType { get; }
        public FieldDataType DataType => FieldDataType;
        public bool AllowEmpty { get; set; }
        public bool IsTracked { get; set; }
        public bool IsPrimary { get; set; }
        public bool Required { get; set; }
        public Dictionary<FieldProperty, object> Attributes { get; } = new Dictionary<FieldProperty, object>();

        internal RecordType RecordType { get; }
        internal CustomEntityDescriptor Table { get; }
        internal string Owner => Table?.Name ?? RecordType.ToString();

        internal bool BelongsTo(RecordType recordType, CustomEntityDescriptor table) =>
            table != null ? Table != null && string.Equals(Table.Name, table.Name, StringComparison.OrdinalIgnoreCase) : Table == null && RecordType == recordType;
    }

    public class FieldDescriptorCollection : List<FieldDescriptor>
    {
        internal FieldDescriptorCollection(IEnumerable<FieldDescriptor> fields) : base(fields) { }

        public FieldDescriptor Find(string name) => this.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public class DatabaseManager
    {
        private readonly ActFramework fwk;

        internal DatabaseManager(ActFramework fwk) { this.fwk = fwk; }

        // A session that holds the lock may take it again; one unlock releases it.
        public void LockDatabase(DatabaseLockReason reason) => fwk.Schema.Lock(fwk);
        public void Lock(DatabaseLockReason reason) => LockDatabase(reason);
        public void UnlockDatabase() => fwk.Schema.Unlock(fwk);
        public void ReleaseLock() => UnlockDatabase();
    }

    public class FieldManager
    {
        private readonly ActFramework fwk;

        internal FieldManager(ActFramework fwk) { this.fwk = fwk; }

        public FieldDescriptorCollection GetFields(RecordType recordType) => Select(recordType, null);
        public FieldDescriptorCollection GetFields(CustomEntityDescriptor table) => Select(table.Parent, table);

        internal FieldDescriptorCollection Select(RecordType recordType, CustomEntityDescriptor table) =>
            new FieldDescriptorCollection(fwk.Schema.Fields.Where(f => f.BelongsTo(recordType, table)));

        public void Save(FieldDescriptor field)
        {
            SchemaFile schema = fwk.Schema;
            if (Select(field.RecordType, field.Table).Find(field.Name) != null)
                throw new InvalidOperationException("The field " + field.Name + " already exists in " + field.Owner + ".");
            schema.Fields.Add(field);
            schema.Write();
        }

        public void Add(FieldDescriptor field) => Save(field);

        public void Delete(FieldDescriptor field)
        {
            SchemaFile schema = fwk.Schema;
            schema.Fields.Remove(Select(field.RecordType, field.Table).Find(field.Name));
            schema.Write();
        }

        // The stand-in reads and writes the database file directly and keeps no cache or schema notifications:
        // there is nothing to refresh, clear, suspend or resume.
        public void Refresh(bool force) { }
        public void RefreshSchema(bool force) { }
        public void ClearCache() { }
        public void SuspendSchemaChangeNotification() { }
        public void ResumeSchemaChangeNotification() { }
    }
}
