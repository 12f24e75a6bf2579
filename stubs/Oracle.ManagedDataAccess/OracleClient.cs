// Stand-in for Oracle.ManagedDataAccess.Client (the Oracle managed data provider), written from this
// project's callers only and built on System.Data.Common. No Oracle server is reachable from this
// build: OracleConnection.Open fails the way a client with no listener fails (ORA-12541), without
// any network traffic. Everything else (commands, parameters, adapters, transactions) is plain ADO.NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;

namespace Oracle.ManagedDataAccess.Client
{
    /// <summary>Parameter types the project binds.</summary>
    public enum OracleDbType
    {
        Blob = 102,
        Char = 104,
        Date = 106,
        Double = 108,
        Int32 = 112,
        NChar = 117,
        RefCursor = 121,
        Varchar2 = 126
    }

    /// <summary>Error raised by the client; Number is the ORA- error number.</summary>
    [Serializable]
    public sealed class OracleException : DbException
    {
        private readonly int number;

        internal OracleException(int number, string message) : base(message)
        {
            this.number = number;
        }

        private OracleException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            number = info.GetInt32("Number");
        }

        public int Number { get { return number; } }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("Number", number);
        }

        internal static OracleException NoListener()
        {
            return new OracleException(12541, "ORA-12541: TNS:no listener");
        }
    }

    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        private OracleClientFactory() { }

        public override DbCommand CreateCommand() { return new OracleCommand(); }
        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbParameter CreateParameter() { return new OracleParameter(); }
        public override DbDataAdapter CreateDataAdapter() { return new OracleDataAdapter(); }
    }

    public sealed class OracleConnection : DbConnection
    {
        private string connectionString;
        private ConnectionState state = ConnectionState.Closed;

        public OracleConnection() : this(string.Empty) { }

        public OracleConnection(string connectionString)
        {
            this.connectionString = connectionString ?? string.Empty;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (state != ConnectionState.Closed) throw new InvalidOperationException("Connection must be closed to change its connection string");
                connectionString = value ?? string.Empty;
            }
        }

        /// <summary>
        /// DataSource is always empty in this stub; the real connection reports the data source
        /// named in its connection string.
        /// </summary>
        public override string DataSource { get { return string.Empty; } }
        public override string Database { get { return string.Empty; } }
        public override string ServerVersion
        {
            get
            {
                if (state != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
                return string.Empty;
            }
        }
        public override ConnectionState State { get { return state; } }

        /// <summary>No Oracle listener can be reached from this build: fails with ORA-12541.</summary>
        public override void Open()
        {
            if (state == ConnectionState.Open) throw new InvalidOperationException("Connection is already open");
            if (string.IsNullOrEmpty(connectionString)) throw new InvalidOperationException("ConnectionString has not been properly initialized");
            // State never becomes Open in this stub, unlike the real provider, so every member
            // here that needs an open connection (transactions, commands, ServerVersion) throws
            // InvalidOperationException instead.
            throw OracleException.NoListener();
        }

        public override void Close()
        {
            state = ConnectionState.Closed;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new OracleTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new OracleTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return (OracleTransaction)BeginDbTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (state != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
            return new OracleTransaction(this, isolationLevel);
        }

        public new OracleCommand CreateCommand()
        {
            OracleCommand command = new OracleCommand();
            command.Connection = this;
            return command;
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override DbProviderFactory DbProviderFactory { get { return OracleClientFactory.Instance; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }

    public sealed class OracleTransaction : DbTransaction
    {
        private OracleConnection connection;
        private readonly IsolationLevel isolationLevel;

        internal OracleTransaction(OracleConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
        }

        public new OracleConnection Connection { get { return connection; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return isolationLevel; } }

        /// <summary>
        /// Commit and Rollback only detach the transaction from its connection and send nothing,
        /// unlike the real provider, which commits or rolls back on the server.
        /// </summary>
        public override void Commit()
        {
            Finish();
        }

        public override void Rollback()
        {
            Finish();
        }

        private void Finish()
        {
            if (connection == null) throw new InvalidOperationException("Transaction has already been completed");
            if (connection.State != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
            connection = null;
        }
    }

    public sealed class OracleParameter : DbParameter
    {
        private OracleDbType oracleDbType = OracleDbType.Varchar2;
        private string parameterName = string.Empty;
        private string sourceColumn = string.Empty;
        private object value;

        public OracleParameter() { }

        public OracleParameter(string parameterName, object obj)
        {
            ParameterName = parameterName;
            Value = obj;
            if (obj != null && !(obj is DBNull)) oracleDbType = InferType(obj);
        }

        public OracleParameter(string parameterName, OracleDbType oraType)
        {
            ParameterName = parameterName;
            oracleDbType = oraType;
        }

        public OracleParameter(string parameterName, OracleDbType oraType, int size) : this(parameterName, oraType)
        {
            Size = size;
        }

        public OracleParameter(string parameterName, OracleDbType oraType, ParameterDirection direction) : this(parameterName, oraType)
        {
            Direction = direction;
        }

        public OracleParameter(string parameterName, OracleDbType oraType, object obj, ParameterDirection direction) : this(parameterName, oraType)
        {
            Value = obj;
            Direction = direction;
        }

        public OracleDbType OracleDbType
        {
            get { return oracleDbType; }
            set { oracleDbType = value; }
        }

        public override DbType DbType
        {
            get
            {
                switch (oracleDbType)
                {
                    case OracleDbType.Blob: return DbType.Binary;
                    case OracleDbType.Char: return DbType.AnsiStringFixedLength;
                    case OracleDbType.Date: return DbType.Date;
                    case OracleDbType.Double: return DbType.Double;
                    case OracleDbType.Int32: return DbType.Int32;
                    case OracleDbType.NChar: return DbType.StringFixedLength;
                    case OracleDbType.RefCursor: return DbType.Object;
                    default: return DbType.AnsiString;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Binary: oracleDbType = OracleDbType.Blob; break;
                    case DbType.AnsiStringFixedLength: oracleDbType = OracleDbType.Char; break;
                    case DbType.StringFixedLength: oracleDbType = OracleDbType.NChar; break;
                    case DbType.Date:
                    case DbType.DateTime: oracleDbType = OracleDbType.Date; break;
                    // This OracleDbType has no Int16, Int64, Decimal or Single, so those DbTypes
                    // fold into Int32 or Double here; the real provider maps each one to its own
                    // OracleDbType member.
                    case DbType.Double:
                    case DbType.Decimal:
                    case DbType.Single:
                    case DbType.Int64: oracleDbType = OracleDbType.Double; break;
                    case DbType.Int16:
                    case DbType.Int32: oracleDbType = OracleDbType.Int32; break;
                    case DbType.Object: oracleDbType = OracleDbType.RefCursor; break;
                    default: oracleDbType = OracleDbType.Varchar2; break;
                }
            }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? string.Empty; }
        }
        public override int Size { get; set; }
        public override string SourceColumn
        {
            get { return sourceColumn; }
            set { sourceColumn = value ?? string.Empty; }
        }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public override void ResetDbType()
        {
            oracleDbType = value == null || value is DBNull ? OracleDbType.Varchar2 : InferType(value);
        }

        /// <summary>Parameter type of a bound value (an array bound value types by its elements).</summary>
        private static OracleDbType InferType(object obj)
        {
            Array array = obj as Array;
            Type type = array != null && !(obj is byte[]) ? obj.GetType().GetElementType() : obj.GetType();
            if (type == typeof(byte[])) return OracleDbType.Blob;
            if (type == typeof(DateTime)) return OracleDbType.Date;
            // short and byte become Int32, and long, decimal and float become Double in this stub;
            // the real provider infers a type of each one's own kind (Int16, Byte, Int64, Decimal,
            // Single).
            if (type == typeof(int) || type == typeof(short) || type == typeof(byte)) return OracleDbType.Int32;
            if (type == typeof(double) || type == typeof(decimal) || type == typeof(float) || type == typeof(long)) return OracleDbType.Double;
            if (type == typeof(char)) return OracleDbType.Char;
            return OracleDbType.Varchar2;
        }
    }

    public sealed class OracleParameterCollection : DbParameterCollection
    {
        private readonly List<OracleParameter> items = new List<OracleParameter>();

        internal OracleParameterCollection() { }

        public OracleParameter Add(OracleParameter param)
        {
            if (param == null) throw new ArgumentNullException("param");
            items.Add(param);
            return param;
        }

        public OracleParameter Add(string name, object val)
        {
            return Add(new OracleParameter(name, val));
        }

        public OracleParameter Add(string name, OracleDbType dbType)
        {
            return Add(new OracleParameter(name, dbType));
        }

        public OracleParameter Add(string name, OracleDbType dbType, ParameterDirection direction)
        {
            return Add(new OracleParameter(name, dbType, direction));
        }

        public OracleParameter Add(string name, OracleDbType dbType, object val, ParameterDirection dir)
        {
            return Add(new OracleParameter(name, dbType, val, dir));
        }

        public override int Add(object value)
        {
            Add((OracleParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add((OracleParameter)value);
        }

        public new OracleParameter this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public new OracleParameter this[string parameterName]
        {
            get { return (OracleParameter)GetParameter(parameterName); }
            set { SetParameter(parameterName, value); }
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OracleParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OracleParameter); }

        public override int IndexOf(string parameterName)
        {
            for (int i = 0; i < items.Count; i++)
            {
                if (string.Equals(Trimmed(items[i].ParameterName), Trimmed(parameterName), StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        public override void Insert(int index, object value) { items.Insert(index, (OracleParameter)value); }
        public override void Remove(object value) { items.Remove((OracleParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(CheckedIndex(parameterName)); }

        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[CheckedIndex(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OracleParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[CheckedIndex(parameterName)] = (OracleParameter)value; }

        private int CheckedIndex(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0) throw new IndexOutOfRangeException("Parameter '" + parameterName + "' not found");
            return index;
        }

        /// <summary>A bind name is written with or without its leading colon.</summary>
        private static string Trimmed(string name)
        {
            return (name ?? string.Empty).TrimStart(':');
        }
    }

    public sealed class OracleCommand : DbCommand
    {
        private readonly OracleParameterCollection parameters = new OracleParameterCollection();
        private OracleConnection connection;
        private OracleTransaction transaction;
        private string commandText = string.Empty;

        public OracleCommand() { }

        public OracleCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OracleCommand(string cmdText, OracleConnection conn) : this(cmdText)
        {
            connection = conn;
        }

        /// <summary>Binds parameters by their names instead of by their positions.</summary>
        public bool BindByName { get; set; }

        /// <summary>Number of rows bound at once when the parameter values are arrays (0: no array binding).</summary>
        public int ArrayBindCount { get; set; }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.None;

        public new OracleConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OracleConnection)value; }
        }

        public new OracleParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public new OracleTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (OracleTransaction)value; }
        }

        public override void Cancel() { }
        public override void Prepare() { CheckOpen(); }

        public override int ExecuteNonQuery()
        {
            // CheckOpen always throws first in this stub, as no connection reaches the Open state;
            // the real command sends the statement to the server.
            CheckOpen();
            throw OracleException.NoListener();
        }

        public override object ExecuteScalar()
        {
            CheckOpen();
            throw OracleException.NoListener();
        }

        public new OracleDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OracleDataReader ExecuteReader(CommandBehavior behavior)
        {
            CheckOpen();
            throw OracleException.NoListener();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OracleParameter();
        }

        /// <summary>A command runs only on an open connection (which no Oracle listener here can give).</summary>
        private void CheckOpen()
        {
            if (connection == null) throw new InvalidOperationException("Connection must be set for this operation");
            if (connection.State != ConnectionState.Open) throw new InvalidOperationException("Connection must be open for this operation");
        }
    }

    public sealed class OracleDataAdapter : DbDataAdapter
    {
        public OracleDataAdapter() { }

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            SelectCommand = new OracleCommand(selectCommandText, selectConnection);
        }

        public new OracleCommand SelectCommand
        {
            get { return (OracleCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    /// <summary>Forward-only reader over the rows a command returned.</summary>
    public sealed class OracleDataReader : DbDataReader
    {
        private readonly DbDataReader rows;

        internal OracleDataReader(DbDataReader rows)
        {
            this.rows = rows;
        }

        public override object this[int ordinal] { get { return rows[ordinal]; } }
        public override object this[string name] { get { return rows[name]; } }
        public override int Depth { get { return rows.Depth; } }
        public override int FieldCount { get { return rows.FieldCount; } }
        public override bool HasRows { get { return rows.HasRows; } }
        public override bool IsClosed { get { return rows.IsClosed; } }
        public override int RecordsAffected { get { return rows.RecordsAffected; } }
        public override bool GetBoolean(int ordinal) { return rows.GetBoolean(ordinal); }
        public override byte GetByte(int ordinal) { return rows.GetByte(ordinal); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return rows.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override char GetChar(int ordinal) { return rows.GetChar(ordinal); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return rows.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int ordinal) { return rows.GetDataTypeName(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return rows.GetDateTime(ordinal); }
        public override decimal GetDecimal(int ordinal) { return rows.GetDecimal(ordinal); }
        public override double GetDouble(int ordinal) { return rows.GetDouble(ordinal); }
        public override IEnumerator GetEnumerator() { return rows.GetEnumerator(); }
        public override Type GetFieldType(int ordinal) { return rows.GetFieldType(ordinal); }
        public override float GetFloat(int ordinal) { return rows.GetFloat(ordinal); }
        public override Guid GetGuid(int ordinal) { return rows.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return rows.GetInt16(ordinal); }
        public override int GetInt32(int ordinal) { return rows.GetInt32(ordinal); }
        public override long GetInt64(int ordinal) { return rows.GetInt64(ordinal); }
        public override string GetName(int ordinal) { return rows.GetName(ordinal); }
        public override int GetOrdinal(string name) { return rows.GetOrdinal(name); }
        public override DataTable GetSchemaTable() { return rows.GetSchemaTable(); }
        public override string GetString(int ordinal) { return rows.GetString(ordinal); }
        public override object GetValue(int ordinal) { return rows.GetValue(ordinal); }
        public override int GetValues(object[] values) { return rows.GetValues(values); }
        public override bool IsDBNull(int ordinal) { return rows.IsDBNull(ordinal); }
        public override bool NextResult() { return rows.NextResult(); }
        public override bool Read() { return rows.Read(); }
        public override void Close() { rows.Close(); }
    }
}
