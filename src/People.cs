/*
 * A shopper that BuildManager spawns at a screen edge. It walks straight to its target build's
 * position and enters within 1 unit, joining clients_inside. After stayTime it buys if the build
 * is still open, then leaves and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class People : MonoBehaviour
{
    public Transform thisTransform;
    public bool entering;
    public Build.BuildCategory interesting;
    public Build target;

    public float speed = 120f;
    public float stayTime = 3f;

    private BuildManager _buildManager;

    private void Awake()
    {
        thisTransform = transform;
        _buildManager = FindObjectsOfType<BuildManager>()[0];
    }

    private void Update()
    {
        // Once inside, Update does nothing; the shopping coroutine drives the rest.
        if (entering)
            return;

        Vector3 door = target.transform.position;
        // MoveTowards never overshoots. At 120 units per second and 30 frames per second, a
        // shopper moves 4 units per frame.
        thisTransform.position = Vector3.MoveTowards(thisTransform.position, door, speed * Time.deltaTime);
        if (Vector3.Distance(thisTransform.position, door) < 1f)
        {
            entering = true;
            target.clients_inside.Add(this);
            StartCoroutine(shopping());
        }
    }

    private IEnumerator shopping()
    {
        yield return new WaitForSeconds(stayTime);
        // Being open is checked only when the stay ends, so a build that closed meanwhile makes no
        // sale.
        if (target.isOpen)
            target.sale();
        leave();
    }

    /// <summary>
    /// Also called from Build.destroyBuild. It clears the selection when this shopper was selected,
    /// so no destroyed shopper stays selected.
    /// </summary>
    public void leave()
    {
        target.clients_inside.Remove(this);
        if (_buildManager.peopleSelected == this)
            _buildManager.peopleSelected = null;
        Destroy(gameObject);
    }
}
