/*
 * Runs the private Main by reflection; QuayID is cleared first so reading "1" proves Main loaded
 * the build folder's config.ini.
 */
using System;
using System.Reflection;
using Xunit;

namespace CounterCaller.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainReadsConfigAndEndsOnLicenceRefusal()
        {
            clsVar.QuayID = null;

            var texts = Modal.Run(() => typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));

            Assert.Equal("1", clsVar.QuayID);
            Assert.NotEmpty(texts);
            Assert.All(texts, text => Assert.Contains("License.lic", text));
            // Main must stop at the licence refusal, before the HTTP clients are set up.
            Assert.NotEqual(new Uri("http://localhost:5000/api/"), clsVar.httpClient.BaseAddress);
        }
    }
}
