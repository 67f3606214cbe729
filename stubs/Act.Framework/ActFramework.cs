// Stand-in for the Act! SDK's framework object, which no package registry serves: it logs on to a database
// file and keeps that database's schema (custom tables, fields and picklists) in it as plain text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.CustomEntities;
using Act.Framework.Database;
using Act.Framework.MutableEntities;
using Act.Framework.PickLists;

namespace Act.Framework
{
    public enum DatabaseLockReason { SchemaChange, UpdateSchema, SchemaModification, PerformingWork, Scripting }

    public class LockedDatabaseException : Exception
    {
        public LockedDatabaseException(string message) : base(message) { }
    }

    public class ActFramework
    {
        private SchemaFile schema;

        public ActFramework()
        {
            Database = new DatabaseManager(this);
            Fields = new FieldManager(this);
            Contacts = new ContactManager(this);
            Companies = new CompanyManager(this);
            Opportunities = new OpportunityManager(this);
            MutableEntities = new MutableEntityManager(this);
            Products = new ProductManager(this);
            CustomEntities = new CustomEntityManager(this);
            PickLists = new PickListManager(this);
        }

        public bool IsLoggedOn => schema != null;
        public DatabaseManager Database { get; }
        public FieldManager Fields { get; }
        public ContactManager Contacts { get; }
        public CompanyManager Companies { get; }
        public OpportunityManager Opportunities { get; }
        public MutableEntityManager MutableEntities { get; }
        public ProductManager Products { get; }
        public CustomEntityManager CustomEntities { get; }
        public PickListManager PickLists { get; }

        internal SchemaFile Schema => schema ?? throw new InvalidOperationException("Not logged on to an Act! database.");

        /// <summary>
        /// The user and password are ignored in this stub, which logs on to any file that exists
        /// and is not held by another session; the Act! SDK checks the credentials on log-on.
        /// </summary>
        public void LogOn(string databasePath, string user, string password)
        {
            if (!File.Exists(databasePath))
                throw new FileNotFoundException("The Act! database " + databasePath + " does not exist.", databasePath);
            string path = Path.GetFullPath(databasePath);
            if (SchemaFile.LockOwner(path, this) != null)
                throw new LockedDatabaseException("The Act! database " + path + " is locked by another session.");
            schema = SchemaFile.Read(path);
        }

        public void LogOff()
        {
            Database.UnlockDatabase();
            schema = null;
        }
    }

    public class ProductManager
    {
        internal ProductManager(ActFramework fwk) { OpportunityProductManager = new CustomSubEntityManager<CustomSubEntity>(fwk, RecordType.OpportunityProduct); }

        public CustomSubEntityManager<CustomSubEntity> OpportunityProductManager { get; }
    }

    // The database file: one tab-separated line for each picklist, custom table and field, rewritten on every change.
    internal sealed class SchemaFile
    {
        private static readonly Dictionary<string, ActFramework> Locks = new Dictionary<string, ActFramework>(StringComparer.OrdinalIgnoreCase);

        internal readonly string Path;
        internal readonly List<PickList> PickLists = new List<PickList>();
        internal readonly List<CustomEntityDescriptor> Tables = new List<CustomEntityDescriptor>();
        internal readonly List<FieldDescriptor> Fields = new List<FieldDescriptor>();

        private SchemaFile(string path) { Path = path; }

        // The session that holds the lock on the database at path, when it is another than session.
        internal static ActFramework LockOwner(string path, ActFramework session)
        {
            lock (Locks)
                return Locks.TryGetValue(path, out ActFramework owner) && owner != session ? owner : null;
        }

        internal void Lock(ActFramework session)
        {
            lock (Locks)
            {
                if (LockOwner(Path, session) != null)
                    throw new LockedDatabaseException("The Act! database " + Path + " is locked by another session.");
                Locks[Path] = session;
            }
        }

        internal void Unlock(ActFramework session)
        {
            lock (Locks)
                if (LockOwner(Path, session) == null)
                    Locks.Remove(Path);
        }

        internal CustomEntityDescriptor FindTable(string name) =>
            Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));

        internal static SchemaFile Read(string path)
        {
            var schema = new SchemaFile(path);
            foreach (string[] c in File.ReadAllLines(path).Where(l => l.Trim().Length > 0).Select(l => l.Split('\t')))
            {
                if (c[0] == "picklist")
                {
                    var pickList = new PickList((PickListType)Enum.Parse(typeof(PickListType), c[2]), c[1]);
                    pickList.Items.AddRange(c.Skip(3).Select(item => new PickListItem(item, "")));
                    schema.PickLists.Add(pickList);
                }
                else if (c[0] == "table")
                    schema.Tables.Add(new CustomEntityDescriptor(c[1], c[2], RecordType.Parse(c[3])));
                else if (c[0] == "field")
                {
                    CustomEntityDescriptor table = schema.FindTable(c[1]);
                    var type = (FieldDataType)Enum.Parse(typeof(FieldDataType), c[4]);
                    FieldDescriptor field = table != null ? new FieldDescriptor(c[3], c[2], table, type)
                        : new FieldDescriptor(c[3], c[2], RecordType.Parse(c[1]), type);
                    foreach (string[] a in c.Skip(5).Select(a => a.Split('=')))
                    {
                        int[] n = a[1].Split(',').Select(v => int.TryParse(v, out int i) ? i : 0).ToArray();
                        if (a[0] == "length")
                            field.Attributes[FieldProperty.Length] = new LengthAttribute(n[0]);
                        else if (a[0] == "precision")
                            field.Attributes[FieldProperty.DecimalPrecision] = new DecimalPrecisionAttribute(n[0], n[1]);
                        else if (a[0] == "picklist")
                            field.Attributes[FieldProperty.PickList] = new PickListAttribute(schema.PickLists.First(p => p.Name == a[1]), true, false, false, true);
                    }
                    schema.Fields.Add(field);
                }
                else
                    throw new InvalidDataException("The Act! database " + path + " has a line it cannot read: " + string.Join("\t", c));
            }
            return schema;
        }

        internal void Write()
        {
            var lines = PickLists.Select(p => string.Join("\t", new[] { "picklist", p.Name, p.Type.ToString() }.Concat(p.Items.Select(i => i.Value))))
                .Concat(Tables.Select(t => string.Join("\t", "table", t.Name, t.DisplayName, t.Parent)))
                .Concat(Fields.Select(f => string.Join("\t", new[] { "field", f.Owner, f.Name, f.DisplayName, f.FieldDataType.ToString() }.Concat(f.Attributes.Values.Select(Describe).Where(a => a != null)))));
            File.WriteAllLines(Path, lines);
        }

        private static string Describe(object attribute)
        {
            switch (attribute)
            {
                case LengthAttribute l: return "length=" + l.Length;
                case DecimalPrecisionAttribute d: return "precision=" + d.Precision + "," + d.Scale;
                case PickListAttribute p: return "picklist=" + p.PickList.Name;
                default: return null;
            }
        }
    }
}
