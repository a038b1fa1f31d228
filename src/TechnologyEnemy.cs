public class TechnologyEnemy : Enemy {
	public bool m_isRun;
	public bool m_hasWounded;
}
