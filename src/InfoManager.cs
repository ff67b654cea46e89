/*
 * An empty component that MainGame.createScene adds to the scene; it has no members and does
 * nothing.
 */
using UnityEngine;

public class InfoManager : MonoBehaviour
{
}
