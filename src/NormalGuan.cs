/// <summary>
/// 军官: the officer. He moves and fights as the common enemy does (NormalEnemy): patrols, is
/// alerted, runs his fight way shooting at each point and escapes at its end; EnemySet gives him
/// his own look.
/// </summary>
public class NormalGuan : NormalEnemy {
}
