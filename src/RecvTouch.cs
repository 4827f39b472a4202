/// <summary>
/// The touch receiver on "RecvClick": the same messages as Click.
/// </summary>
public class RecvTouch : Click
{
}
