/// <summary>
/// A cat in a CatBag.
/// </summary>
public class Cat
{
}
