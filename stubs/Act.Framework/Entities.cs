// Stand-in for the Act! SDK's entity and picklist types, which no package registry serves: contact, company,
// opportunity and product field look-ups, custom tables and picklists, read from and written to the database file.
using System;
using System.Collections.Generic;
using System.Linq;
using Act.Framework.Database;
using Act.Framework.PickLists;

namespace Act.Framework.Contacts
{
    public class ContactFieldDescriptor : FieldDescriptor
    {
        internal ContactFieldDescriptor(FieldDescriptor field) : base(field) { }
    }

    public class ContactManager
    {
        private readonly ActFramework fwk;

        internal ContactManager(ActFramework fwk) { this.fwk = fwk; }

        public ContactFieldDescriptor[] GetContactFieldDescriptors() => fwk.Fields.GetFields(RecordType.Contact).Select(f => new ContactFieldDescriptor(f)).ToArray();
        public ContactFieldDescriptor[] GetContactFieldDefinitions() => GetContactFieldDescriptors();
    }
}

namespace Act.Framework.Companies
{
    public class CompanyFieldDescriptor : FieldDescriptor
    {
        internal CompanyFieldDescriptor(FieldDescriptor field) : base(field) { }
    }

    public class CompanyManager
    {
        private readonly ActFramework fwk;

        internal CompanyManager(ActFramework fwk) { this.fwk = fwk; }

        public CompanyFieldDescriptor[] GetCompanyFieldDescriptors() => fwk.Fields.GetFields(RecordType.Company).Select(f => new CompanyFieldDescriptor(f)).ToArray();
        public CompanyFieldDescriptor[] GetCompanyFieldDefinitions() => GetCompanyFieldDescriptors();
    }
}

namespace Act.Framework.MutableEntities
{
    public class MutableEntityFieldDescriptor : FieldDescriptor
    {
        internal MutableEntityFieldDescriptor(FieldDescriptor field) : base(field) { }
    }

    public class MutableEntityManager
    {
        private readonly ActFramework fwk;

        internal MutableEntityManager(ActFramework fwk) { this.fwk = fwk; }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDefinitions(RecordType recordType) =>
            fwk.Fields.GetFields(recordType).Select(f => new MutableEntityFieldDescriptor(f)).ToArray();
    }

    public class OpportunityManager
    {
        private readonly ActFramework fwk;

        internal OpportunityManager(ActFramework fwk) { this.fwk = fwk; }

        public MutableEntityFieldDescriptor[] GetMutableEntityFieldDescriptors() => fwk.MutableEntities.GetMutableEntityFieldDefinitions(RecordType.Opportunity);
    }
}

namespace Act.Framework.CustomEntities
{
    public enum ParentEntity { Contact, Company }

    public class CustomEntityDescriptor
    {
        internal CustomEntityDescriptor(string name, string displayName, RecordType parent)
        {
            Name = name;
            DisplayName = displayName;
            Parent = parent;
        }

        public string Name { get; }
        public string DisplayName { get; }
        internal RecordType Parent { get; }
    }

    public class CustomEntityFieldDescriptor : FieldDescriptor
    {
        internal CustomEntityFieldDescriptor(FieldDescriptor field) : base(field) { }
    }

    public class CustomSubEntity { }

    // The fields of a sub-entity, such as the products of an opportunity.
    public class CustomSubEntityManager<T> where T : CustomSubEntity
    {
        private readonly ActFramework fwk;
        private readonly RecordType recordType;

        internal CustomSubEntityManager(ActFramework fwk, RecordType recordType)
        {
            this.fwk = fwk;
            this.recordType = recordType;
        }

        public CustomEntityFieldDescriptor[] GetFieldDescriptors() => fwk.Fields.GetFields(recordType).Select(f => new CustomEntityFieldDescriptor(f)).ToArray();
        public CustomEntityFieldDescriptor[] GetCustomEntityFieldDescriptors() => GetFieldDescriptors();
    }

    public class CustomEntityManager
    {
        private readonly ActFramework fwk;

        internal CustomEntityManager(ActFramework fwk) { this.fwk = fwk; }

        public CustomEntityDescriptor CreateCustomSubEntity(string name, string displayName, ParentEntity parent, bool visible, string tableName)
        {
            SchemaFile schema = fwk.Schema;
            if (schema.FindTable(name) != null)
                throw new InvalidOperationException("The custom table " + name + " already exists.");
            var table = new CustomEntityDescriptor(name, displayName, RecordType.Parse(parent.ToString()));
            schema.Tables.Add(table);
            schema.Write();
            return table;
        }

        public CustomEntityDescriptor CreateCustomEntity(string name, string displayName, ParentEntity parent, bool visible, string tableName) =>
            CreateCustomSubEntity(name, displayName, parent, visible, tableName);

        public CustomEntityDescriptor[] GetCustomSubEntities() => fwk.Schema.Tables.ToArray();
        public CustomEntityDescriptor[] GetCustomSubEntities(RecordType parent) => fwk.Schema.Tables.Where(t => t.Parent == parent).ToArray();
        public CustomEntityDescriptor[] GetCustomEntityDescriptors(RecordType parent) => GetCustomSubEntities(parent);
        public CustomEntityDescriptor[] GetCustomEntities(RecordType parent) => GetCustomSubEntities(parent);

        public void CreateCustomEntityFieldDefinition(FieldDescriptor field) => fwk.Fields.Save(field);
    }
}

namespace Act.Framework.PickLists
{
    public enum PickListType { Standard, Combo }

    public class PickListItem
    {
        public PickListItem(string value, string description) { Value = value; }
        internal string Value { get; }
    }

    public class PickList
    {
        internal PickList(PickListType type, string name)
        {
            Type = type;
            Name = name;
        }

        public string Name { get; }
        public List<PickListItem> Items { get; } = new List<PickListItem>();
        internal PickListType Type { get; }
    }

    public class PickListManager
    {
        private readonly ActFramework fwk;

        internal PickListManager(ActFramework fwk) { this.fwk = fwk; }

        public PickList[] GetPickLists() => fwk.Schema.PickLists.ToArray();

        public PickList CreatePickList(PickListType type, string name)
        {
            var pickList = new PickList(type, name);
            UpdatePickList(pickList);
            return pickList;
        }

        public void UpdatePickList(PickList pickList)
        {
            SchemaFile schema = fwk.Schema;
            if (!schema.PickLists.Contains(pickList))
                schema.PickLists.Add(pickList);
            schema.Write();
        }
    }
}
