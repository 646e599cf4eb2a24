/// <summary>
/// The burger bun. Bun.OnPointerClick gives each copy PRICE_OF_PATTY_BUN and the name "V-T", and
/// GameManager.clickOnBun sends it to a patty plate.
/// </summary>
public class PattyBun : Bun
{
}
