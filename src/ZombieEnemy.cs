public class ZombieEnemy : Enemy {
}
