/*
 * Sends a player's active state, this object's CircleCollider2D enabled flag and an optional
 * HpBar's active state from the owning client to the others, in that order.
 */
using UnityEngine;

public class SyncPlayerRestart : Photon.MonoBehaviour
{
    public GameObject Player;
    public GameObject HpBar;
 
    void Start()
    {
      

    }

 
    void Update()
    {
 
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(Player.activeSelf);
            stream.SendNext(gameObject.GetComponent<CircleCollider2D>().enabled);
            // A missing HpBar is sent as false, so the stream always carries three values.
            stream.SendNext(HpBar != null && HpBar.activeSelf);
        }
        else
        {
            Player.SetActive((bool)stream.ReceiveNext());
            gameObject.GetComponent<CircleCollider2D>().enabled = (bool)stream.ReceiveNext();
            // With no HpBar here the third value is left unread; since it is last, no other value
            // is shifted.
            if (HpBar != null)
            {
                HpBar.SetActive((bool)stream.ReceiveNext());
            }
          
        }
    }
}
