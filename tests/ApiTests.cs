/*
 * Checks that both HTTP client setups take their base addresses from clsVar's server URLs and
 * accept JSON, and that an unparsable URL ends in a message box instead of an exception.
 */
using System;
using Xunit;

namespace CounterCaller.Tests
{
    public class ApiTests
    {
        [Fact]
        public void ClientsTakeServerUrlsAndJson()
        {
            clsVar.sysServerUrl = "http://localhost:8080";
            clsVar.sysServerUrlDocSo = "http://localhost:8081";

            var texts = Modal.Run(() => { clsApi.HttpClientInit(); clsApi.HttpClientDocSoInit(); });

            Assert.Empty(texts);
            Assert.Equal(new Uri("http://localhost:8080/api/"), clsVar.httpClient.BaseAddress);
            Assert.Equal(new Uri("http://localhost:8081/api/"), clsVar.httpClientDocSo.BaseAddress);
            Assert.Equal("application/json", Assert.Single(clsVar.httpClient.DefaultRequestHeaders.Accept).MediaType);
            Assert.Equal("application/json", Assert.Single(clsVar.httpClientDocSo.DefaultRequestHeaders.Accept).MediaType);
        }

        [Fact]
        public void UrlThatIsNoUrlShowsMessage()
        {
            clsVar.sysServerUrl = "not a url";
            clsVar.sysServerUrlDocSo = "not a url";

            var texts = Modal.Run(() => { clsApi.HttpClientInit(); clsApi.HttpClientDocSoInit(); });

            // One message per init call, each naming UriFormatException, so each setup catches its
            // own parse failure.
            Assert.Equal(2, texts.Count);
            Assert.All(texts, text => Assert.Contains("UriFormatException", text));
        }
    }
}
