/*
 * Builds TDS response tokens in a memory buffer, so column metadata, rows and errors can be sent
 * to SqlClient.
 */
using System.Globalization;
using System.Text;

namespace SqlServer;

/// <summary>
/// Writes TDS tokens (little-endian) as SQL Server sends them: COLMETADATA, ROW, ERROR, with
/// bit → BITN, int → INTN, decimal → DECIMALN, datetime → DATETIMEN, text → NVARCHAR.
/// </summary>
sealed class TdsWriter : BinaryWriter
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly DateTime Epoch = new(1900, 1, 1);

    public TdsWriter() : base(new MemoryStream()) { }

    public byte[] ToArray() => ((MemoryStream)BaseStream).ToArray();

    public void WriteBigEndian(ushort value)
    {
        Write((byte)(value >> 8));
        Write((byte)value);
    }

    public void BVarChar(string text)
    {
        Write((byte)text.Length);
        Write(Encoding.Unicode.GetBytes(text));
    }

    public void Error(SqlError error)
    {
        const string server = "ERP";
        Write((byte)0xAA);
        Write((ushort)(4 + 1 + 1 + 2 + error.Message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        Write(error.Number);
        Write((byte)1);
        Write(error.Class);
        Write((ushort)error.Message.Length);
        Write(Encoding.Unicode.GetBytes(error.Message));
        BVarChar(server);
        BVarChar("");
        Write(1);
    }

    public void ColMetadata(IReadOnlyList<SqlColumn> columns)
    {
        Write((byte)0x81);
        Write((ushort)columns.Count);
        foreach (var column in columns)
        {
            Write(0u);
            Write((ushort)0x0001);
            switch (column.Type)
            {
                case SqlType.Bit: Write([0x68, 1]); break;
                case SqlType.Int: Write([0x26, 4]); break;
                case SqlType.Decimal: Write([0x6A, 17, 38, (byte)column.Scale]); break;
                case SqlType.DateTime: Write([0x6F, 8]); break;
                default:
                    Write((byte)0xE7);
                    Write((ushort)8000);
                    Write(Collation);
                    break;
            }
            BVarChar(column.Name);
        }
    }

    public void Row(IReadOnlyList<SqlColumn> columns, object[] values)
    {
        Write((byte)0xD1);
        for (int i = 0; i < columns.Count; i++)
        {
            object value = values[i];
            if (value is null or DBNull)
            {
                if (columns[i].Type == SqlType.NVarChar) Write(ushort.MaxValue); else Write((byte)0);
                continue;
            }
            switch (columns[i].Type)
            {
                case SqlType.Bit:
                    Write((byte)1);
                    Write((byte)(TSqlBatch.ToBool(value) ? 1 : 0));
                    break;
                case SqlType.Int:
                    Write((byte)4);
                    Write(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                    break;
                case SqlType.Decimal:
                    decimal number = Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), columns[i].Scale);
                    int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(number) * (decimal)Math.Pow(10, columns[i].Scale)));
                    Write((byte)17);
                    Write((byte)(number < 0 ? 0 : 1));
                    Write(bits[0]); Write(bits[1]); Write(bits[2]); Write(0);
                    break;
                case SqlType.DateTime:
                    DateTime date = TSqlBatch.ToDate(value);
                    Write((byte)8);
                    Write((date.Date - Epoch).Days);
                    Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    byte[] text = Encoding.Unicode.GetBytes(TSqlBatch.ToText(value));
                    Write((ushort)text.Length);
                    Write(text);
                    break;
            }
        }
    }
}
