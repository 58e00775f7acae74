/*
 * Checks how JsonFxSerializer maps the web request and response classes to their JSON keys, with
 * no server or engine involved. One request is serialized and read back with JObject, and
 * handwritten reply bodies are deserialized into response types. Together the tests pin down the
 * renamed keys, enum values written as strings, arrays, and the defaults kept for keys that a body
 * leaves out.
 */
using com.VelteRel;
using com.VelteRel.Account.Web.Authorization;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.GetAccount;
using com.VelteRel.Configuration.Web.GetBetConfiguration;
using com.VelteRel.Serializer;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZombiBattle.Tests
{
    public class WebSerializationTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own serializer.
        /// </summary>
        private readonly JsonFxSerializer _serializer = new JsonFxSerializer();

        [Fact]
        public void RequestIsWrittenUnderItsJsonNames()
        {
            var request = new AuthorizationRequest();
            // The property names differ from the keys they are written under: Login becomes login,
            // Password becomes pass and ClientID becomes clientID.
            request.Parameters = new AuthorizationRequestParams { Login = "a@b.c", Password = "secret", ClientID = "android" };

            var json = JObject.Parse(_serializer.Serialize(request));

            // The method name comes from the request type itself, since it is not set above.
            Assert.Equal("registerLogin", (string)json["method"]);
            Assert.Equal("a@b.c", (string)json["params"]["login"]);
            Assert.Equal("secret", (string)json["params"]["pass"]);
            Assert.Equal("android", (string)json["params"]["clientID"]);
            // The request's response member must not be written into the JSON.
            Assert.Null(json["Response"]);
        }

        [Fact]
        public void ResponseReadsArraysAndEnumsByName()
        {
            const string body = "{\"ok\":true,\"method\":\"getBetConfiguration\",\"error\":{\"name\":\"\",\"message\":\"\",\"code\":\"\"}," +
                                "\"result\":{\"bets\":[{\"betId\":\"3\",\"betValue\":10,\"betMoneyType\":\"silver\"}," +
                                "{\"betId\":\"6\",\"betValue\":5,\"betMoneyType\":\"gold\",\"betCustom\":true}]}}";

            // Deserialize returns object, so the result is cast to the requested type.
            var response = (GetBetConfigurationResponse)_serializer.Deserialize(body, typeof(GetBetConfigurationResponse));

            Assert.True(response.Ok);
            Assert.Equal(2, response.Result.Bets.Length);
            Assert.Equal("6", response.Result.Bets[1].Id);
            // The betMoneyType strings map onto CurrencyType members by name, and betCustom, which
            // only the second bet has, maps to IsCustom.
            Assert.Equal(CurrencyType.gold, response.Result.Bets[1].CurrencyType);
            Assert.True(response.Result.Bets[1].IsCustom);
            Assert.Equal(CurrencyType.silver, response.Result.Bets[0].CurrencyType);
        }

        [Fact]
        public void OwnedAndShopItemsAreReadUnderTheItemsKey()
        {
            // Both replies use the same items key, but the account reply holds a list of strings
            // and the shop reply a list of objects.
            var account = (GetAccountResponse)_serializer.Deserialize("{\"ok\":true,\"result\":{\"items\":[\"HatSanta\"]}}", typeof(GetAccountResponse));
            var shop = (GetShopItemsResponse)_serializer.Deserialize("{\"ok\":true,\"result\":{\"items\":[{\"itemId\":\"HatSanta\",\"oneDaySilverPrice\":100}]}}", typeof(GetShopItemsResponse));

            Assert.Equal(new[] { "HatSanta" }, account.Result.UserOwnedItems);
            Assert.Equal(100, shop.Result.ShopItems.Single().OneDaySilverPrice);
        }

        [Fact]
        public void MissingKeysKeepTheirDefaults()
        {
            const string body = "{\"ok\":false,\"error\":{\"name\":\"api.authenticationFailure\",\"message\":\"bad\"}}";

            // The body has no result key and its error has no code, yet deserialization still
            // succeeds.
            var response = (GetBetConfigurationResponse)_serializer.Deserialize(body, typeof(GetBetConfigurationResponse));

            Assert.False(response.Ok);
            // Result stays null, not an empty object, when its key is absent.
            Assert.Null(response.Result);
            Assert.Equal("api.authenticationFailure", response.Error.Name);
        }
    }
}
