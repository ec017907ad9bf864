/*
 * Drives SynoVelAddIn through its ILanguageExtender members, in the order a host uses them:
 * register, find a method by name, then call it with an object array of arguments. The tests check
 * that method numbers, parameter counts and return flags agree with ISynoVelAddIn, and that two
 * failures come back as result strings.
 */
namespace AddIn.Tests
{
    using System.Linq;
    using Xunit;

    // The add-in as the host drives it, inside the test process: there the endpoint keeps its
    // default, which never resolves.
    public class AddInTests
    {
        /// <summary>
        /// Finds the number by name and calls with it unchecked. The result comes back as an
        /// object, which the caller casts.
        /// </summary>
        private static object Call(SynoVelAddIn addIn, string method, params object[] parameters)
        {
            int methodNum = -1;
            object retValue = null;
            addIn.FindMethod(method, ref methodNum);
            addIn.CallAsFunc(methodNum, ref retValue, ref parameters);
            return retValue;
        }

        private static SynoVelAddIn Registered()
        {
            var addIn = new SynoVelAddIn();
            string extensionName = null;
            addIn.RegisterExtensionAs(ref extensionName);
            Assert.Equal("SynoVelAddIn", extensionName);
            return addIn;
        }

        [Fact]
        public void RegisterExtensionAsNumbersTheFourMethods()
        {
            var addIn = Registered();
            // Each ISynoVelAddIn method name must resolve to a number whose parameter count
            // matches the interface's and which returns a value. The sorted numbers must then be
            // exactly 0 to 3, so the four names take four distinct numbers.
            var numbers = typeof(ISynoVelAddIn).GetMethods().Select(m =>
            {
                int methodNum = -1, paramCount = -1;
                bool hasRetVal = false;
                addIn.FindMethod(m.Name, ref methodNum);
                addIn.GetNParams(methodNum, ref paramCount);
                addIn.HasRetVal(methodNum, ref hasRetVal);
                Assert.Equal(m.GetParameters().Length, paramCount);
                Assert.True(hasRetVal);
                return methodNum;
            }).OrderBy(n => n);
            Assert.Equal(new[] { 0, 1, 2, 3 }, numbers);
            int unknownNum = 0;
            // The lookup is case-sensitive: lowercase ping isn't found, and the starting 0 is
            // overwritten with -1.
            addIn.FindMethod("ping", ref unknownNum);
            Assert.Equal(-1, unknownNum);
        }

        [Fact]
        public void UnreachableServiceGivesNoConnection()
        {
            // A failed connection comes back as text with this prefix, not as an exception.
            Assert.StartsWith("NO CONNECTION: ", (string)Call(Registered(), "Ping", "alice", "secret"));
        }

        [Fact]
        public void UploadOfMissingLocalFileIsRefused()
        {
            // The missing local file gives this error rather than a connection failure, so the
            // file is opened before the unreachable service is contacted.
            Assert.Equal("ERROR: Невозможно открыть файл",
                Call(Registered(), "UploadFile", "alice", "secret", "/nonexistent/order.xml"));
        }
    }
}
