/// <summary>
/// AI of a player's own tank: moves and attacks as ordered, with the common behaviour of
/// TankAIBase (its siblings TankAiNPC and TankAiNet replace parts of it).
/// </summary>
public class TankAiPlayer : TankAIBase
{
}
