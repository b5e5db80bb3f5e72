/*
 * When its trigger first meets a BlockItems object other than MyParentBlock, the object turns
 * toward it and activates EnableBlock. It then destroys its CircleCollider2D and this Zabor
 * component, so the reaction happens once.
 */
using UnityEngine;

public class Zabor : MonoBehaviour
{
    public GameObject MyParentBlock;
    public GameObject EnableBlock;
    public GameObject rotObj;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D other2D)
    {
        if (other2D.gameObject.tag == "BlockItems" && other2D.gameObject.GetInstanceID() != MyParentBlock.GetInstanceID())
        {
            // Using Vector3.forward as the view axis and the offset as up rotates the object in
            // the 2D plane so its local up points at the other block.
            transform.rotation = Quaternion.LookRotation(Vector3.forward, other2D.gameObject.transform.position - this.transform.position);

            EnableBlock.SetActive(true);

            Destroy(GetComponent<CircleCollider2D>());
            Destroy(GetComponent<Zabor>());

        }

    }
}
