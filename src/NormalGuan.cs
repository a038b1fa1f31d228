public class NormalGuan : Enemy {
}
