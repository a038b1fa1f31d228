public class NormalEnemy : Enemy {
}
