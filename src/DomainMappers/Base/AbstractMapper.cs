using System;
using System.Data;
using System.Collections.Generic;

namespace EnterpriseCodeGeneration.Example.DomainMappers.Base
{
    /// <summary>
    /// The AbstractMapper base class for all domain mappers
    /// </summary>
    public abstract class AbstractMapper<TResult>
        where TResult : class, new()
    {
        /// <summary>
        /// Called once per row while the reader is positioned on it; implementations should read
        /// columns only and not advance the reader.
        /// </summary>
        public abstract TResult MapRow(IDataReader row);

        /// <summary>
        /// Maps the one.
        /// 
        /// Is used when we will only map one object with the IDataReader.
        /// 
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns></returns>
        protected internal TResult MapOne(IDataReader dataReader)
        {
            // Returned unchanged when the reader has no rows, so callers get a default-constructed
            // object rather than null and cannot tell "not found" from an empty record.
            TResult resultItem = new TResult();
            int rowCount = 0;

            while (dataReader.Read())
            {
                rowCount++;

                // The count is checked before mapping, so the second row throws without being
                // mapped; the first row's result is discarded with the exception.
                if (rowCount > 1)
                {
                    // The reader is left open when this throws, because the close below is never
                    // reached.
                    throw new Exception("Mulitple rows were encountered when only one was expected. AbstractMapper.cs");
                }

                resultItem = MapRow(dataReader);
            }

            // Closing here means the caller must not use the reader afterwards; both MapOne and
            // MapAll consume it entirely.
            if (!dataReader.IsClosed) dataReader.Close();

            return resultItem;
        }

        /// <summary>
        /// Maps all.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns></returns>
        protected internal List<TResult> MapAll(IDataReader dataReader)
        {
            List<TResult> resultList = new List<TResult>();

            // Yields an empty list, never null, when there are no rows.
            while (dataReader.Read())
            {
                resultList.Add(MapRow(dataReader));
            }

            if (!dataReader.IsClosed) dataReader.Close();

            return resultList;
        }

        #region Helpers

        /// <summary>
        /// Gets the boolean.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal bool GetBoolean(object value)
        {
            // Convert.ToBoolean throws on DBNull, so nullable columns must go through
            // GetNullableBoolean.
            return Convert.ToBoolean(value);
        }

        /// <summary>
        /// Gets the nullable boolean.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal bool? GetNullableBoolean(object value)
        {
            bool? mapped_value_ = null;

            // Only DBNull is treated as empty; a null reference is passed on to the Convert call.
            if (value != DBNull.Value)
            {
                mapped_value_ = GetBoolean(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the date time.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal DateTime GetDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Gets the nullable date time.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal DateTime? GetNullableDateTime(object value)
        {
            DateTime? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetDateTime(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the byte.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal byte GetByte(object value)
        {
            return Convert.ToByte(value);
        }

        /// <summary>
        /// Gets the nullable byte.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal byte? GetNullableByte(object value)
        {
            byte? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetByte(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the bytes.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal byte[] GetBytes(object value)
        {
            // A direct cast with no DBNull check, so an empty column throws InvalidCastException.
            return (byte[])value;
        }

        /// <summary>
        /// Gets the int16.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int16 GetInt16(object value)
        {
            // Convert throws OverflowException when the value is outside Int16 range, for example
            // 40000.
            return Convert.ToInt16(value);
        }

        /// <summary>
        /// Gets the nullable int16.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int16? GetNullableInt16(object value)
        {
            Int16? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetInt16(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the int32.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int32 GetInt32(object value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Gets the nullable int32.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int32? GetNullableInt32(object value)
        {
            Int32? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetInt32(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the int64.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int64 GetInt64(object value)
        {
            return Convert.ToInt64(value);
        }

        /// <summary>
        /// Gets the nullable int64.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Int64? GetNullableInt64(object value)
        {
            Int64? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetInt64(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Guid GetGuid(object value)
        {
            // A direct cast, so the column must already hold a Guid; a string such as a formatted
            // identifier throws rather than being parsed.
            return (Guid)value;
        }

        /// <summary>
        /// Gets the nullable unique identifier.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Guid? GetNullableGuid(object value)
        {
            Guid? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetGuid(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal string GetString(object value)
        {
            // Unlike the other helpers, an empty column becomes an empty string instead of null,
            // so callers cannot distinguish the two.
            return (value == DBNull.Value) ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// Gets the decimal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Decimal GetDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Gets the nullable decimal.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal Decimal? GetNullableDecimal(object value)
        {
            Decimal? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                mapped_value_ = GetDecimal(value);
            }

            return mapped_value_;
        }

        /// <summary>
        /// Gets the nullable int.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected internal int? GetNullableInt(object value)
        {
            int? mapped_value_ = null;

            if (value != DBNull.Value)
            {
                // Unboxing requires the value to be exactly an Int32; a boxed Int16 or Int64
                // column throws InvalidCastException, unlike GetNullableInt32, which converts.
                mapped_value_ = (int)value;
            }

            return mapped_value_;
        }

        #endregion Helpers
    }
}
