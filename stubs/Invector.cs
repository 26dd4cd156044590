// Stand-in for Invector's third person controller (Invector.vCharacter): the character's health, full at the start.
namespace Invector
{
    public class vCharacter : UnityEngine.MonoBehaviour
    {
        public float currentHealth = 100;
    }
}
