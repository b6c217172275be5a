// Stands in for the Dordevel ad SDK's ad kinds; global, as its callers use it without a using.
public enum AdType
{
    REWARDED
}
