/*
 * Asset holding one enemy type's values, read at Start by EnemyMovement, EnemyAttack and
 * TakeDamage.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Enemy" , menuName = "EnemyStats")]
public class EnemyStats : ScriptableObject {
    public string enemyName;
    public float enemyMaxHealt;
    public float enemySpeed;
    public int basicAttack;
    public float attackSpeed;
    public Sprite deathSprite;
    public int scoreValue;
}
