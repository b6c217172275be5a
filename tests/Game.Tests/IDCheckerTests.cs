/*
 * Tests the token lookup for one bundle. Document and Platform build registry JSON by joining
 * strings. FromRegistry writes that JSON to a temp file, serves it with IDRegistryServer and
 * fetches it through Request.Get_ID_JSON. The tests then check the parsed TokenInformation, a
 * DiffTokenInformation between two of them, and the copy SerializationWrap keeps in local storage.
 * The last test rewrites that stored copy and restores it in a finally block, so later runs see
 * its flurryId empty again.
 */
using System.IO;
using System.Linq;
using Dordevel.IDChecker;
using IDCheckerInternalDordevel;
using IDRegistry;
using Newtonsoft.Json;
using Xunit;

public class IDCheckerTests
{
    /// <summary>
    /// Every Platform entry carries this bundle, and FromRegistry asks the registry for this same
    /// bundle.
    /// </summary>
    const string Bundle = "com.example.game";

    /// <summary>
    /// Builds one registry record with the given $oid and the platform objects joined into its data
    /// array; nothing is escaped, so ids and names must hold no quotes.
    /// </summary>
    static string Document(string id, params string[] platforms)
    {
        return "{\"_id\":{\"$oid\":\"" + id + "\"},\"isCompleted\":false,\"applicationName\":\"\",\"amplitudeId\":\"\",\"data\":[" + string.Join(",", platforms) + "]}";
    }

    /// <summary>
    /// The two ad units fill admobUnits as banner then interstitial, both empty by default; the
    /// tests read them back as TokenType.AdMob_Banner and TokenType.AdMob_Interstitial.
    /// </summary>
    static string Platform(string name, string flurryId, string banner = "", string interstitial = "")
    {
        return "{\"bundle\":\"" + Bundle + "\",\"platformName\":\"" + name + "\",\"admobUnits\":[\"" + banner + "\",\"" + interstitial + "\"],\"wazzappAdsToken\":\"\",\"flurryId\":\"" + flurryId + "\",\"unityAdsUnits\":\"\"}";
    }

    // Stores the documents in a registry stand-in and asks it for the bundle through Request.
    static TokenInformation FromRegistry(params string[] documents)
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "[" + string.Join(",", documents) + "]");
        // Get_ID_JSON returns before the server is disposed, but Request.Host is static and still
        // holds this server's Url afterwards.
        using (var registry = new IDRegistryServer(file))
        {
            Request.Host = registry.Url;
            return Request.Get_ID_JSON(Bundle);
        }
    }

    [Fact]
    public void GetIDJSONGivesTheStoredBundlesPlatformsAndTokens()
    {
        // the second platform lists only one ad unit
        var info = FromRegistry(Document("a1", Platform("gp", "flurry-gp", "banner-gp", "inter-gp"), Platform("ios", "flurry-ios", "banner-ios").Replace(",\"\"]", "]")));

        // The id comes from the $oid field, and the platform names gp and ios map in order to
        // GooglePlay and AppStore.
        Assert.Equal("a1", info.Id);
        Assert.Equal(new[] { TokenData.Platform.GooglePlay, TokenData.Platform.AppStore }, info.Data.Select(d => d.PlatformType));
        Assert.Equal("flurry-gp", info.Data[0].Tokens[TokenType.Flurry]);
        Assert.Equal("inter-gp", info.Data[0].Tokens[TokenType.AdMob_Interstitial]);
        Assert.Equal("flurry-ios", info.Data[1].Tokens[TokenType.Flurry]);
        Assert.Equal("banner-ios", info.Data[1].Tokens[TokenType.AdMob_Banner]);
        // The Replace removed the trailing empty unit, so ios has a one-element admobUnits array,
        // yet its interstitial token still reads as an empty string.
        Assert.Equal("", info.Data[1].Tokens[TokenType.AdMob_Interstitial]);
    }

    [Fact]
    public void DiffReportsChangedNewAndDeletedAndCombinesTheNewPlatform()
    {
        var local = TokenInformation.ParseJSON(Document("a1", Platform("gp", "flurry-1"), Platform("ios", "flurry-ios")));
        var remote = TokenInformation.ParseJSON(Document("a1", Platform("gp", "flurry-2"), Platform("amaz", "flurry-amaz")));

        var diff = new DiffTokenInformation(local, remote);

        // One ChangeType per platform: gp is in both with a different token (Changed), ios is only
        // local (Deleted), amaz is only remote (New); local order comes first, remote-only
        // platforms after.
        Assert.Equal(new[] { ChangeType.Changed, ChangeType.Deleted, ChangeType.New }, diff.Data);
        Assert.Equal(ChangeType.Changed, diff.DiffData[0].Tokens[TokenType.Flurry]);
        Assert.Equal(ChangeType.New, diff.DiffData[1].Tokens[TokenType.Flurry]);
        // Combined keeps the local platforms and appends the remote-only one at the end.
        Assert.Equal(new[] { "gp", "ios", "amaz" }, diff.Combined.Data.Select(d => d.PlatformName));
    }

    [Fact]
    public void StoredCopyFromResourcesIsTheRegistrysInformationAndAChangedCopyIsWrittenBack()
    {
        var wrap = SerializationWrap.ReadFromLocalStorage();
        var stored = wrap.Deserialize();

        var remote = FromRegistry(Document("", Platform("gp", "")));

        // Comparing the serialized JSON checks every field at once, so the resource copy must
        // equal a record with an empty id and one gp platform with empty tokens.
        Assert.Equal(JsonConvert.SerializeObject(remote), JsonConvert.SerializeObject(stored));

        var changed = FromRegistry(Document("", Platform("gp", "flurry-2")));
        // Editing the wrap's raw data and writing it back changes what the next
        // ReadFromLocalStorage returns.
        wrap.data[0].flurryId = "flurry-2";
        wrap.WriteToLocalTokenStorage();
        try
        {
            stored = SerializationWrap.ReadFromLocalStorage().Deserialize();
            Assert.Equal("flurry-2", stored.Data[0].Tokens[TokenType.Flurry]);
            Assert.Equal(ChangeType.Unchanged, new DiffTokenInformation(stored, changed).DiffData[0].Tokens[TokenType.Flurry]);
        }
        finally
        {
            // Puts the empty flurryId back so the stored copy again matches the registry record of
            // the first assertion.
            wrap.data[0].flurryId = "";
            wrap.WriteToLocalTokenStorage();
        }
    }
}
