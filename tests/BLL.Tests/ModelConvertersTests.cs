using System;
using System.Globalization;
using System.Threading;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class ModelConvertersTests
    {
        [Fact]
        public void NullableDatesConvertUnderADayFirstCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // en-GB reads "31/01/2024" day first, and a month-first culture would reject it.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                Assert.Equal(new DateTime(2024, 1, 31), ModelConverters.NullableDateTime(new DateTime(2024, 1, 31)));
                Assert.Equal(new DateTime(2024, 1, 31), ModelConverters.Nullable.DateTime("31/01/2024"));
                // 30 December 1899 still stands for no date.
                Assert.Null(ModelConverters.NullableDateTime(new DateTime(1899, 12, 30)));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
