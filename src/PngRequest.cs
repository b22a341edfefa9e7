/// <summary>
/// An image download that an advert catalogue asks for; UniversalServerAdverts waits until none
/// is left.
/// </summary>
public class PngRequest
{
}
