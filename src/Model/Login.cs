/*
 * Maps the token endpoint's JSON through Newtonsoft JsonProperty names: snake_case keys for the
 * three token fields, but camelCase userName for Username.
 */
using Newtonsoft.Json;

namespace ObraVan.Model
{
    /// <summary>
    /// Answer of the token endpoint.
    /// </summary>
    public class Login
    {
        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("userName")]
        public string Username { get; set; }
    }
}
