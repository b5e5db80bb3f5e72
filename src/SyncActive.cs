/*
 * Mirrors, through Photon's observed-view serialization, whether a player's weapons, buildable
 * blocks, armor image, Heats objects, hands and gun are active on other clients. The owning client
 * writes each object's activeSelf, plus the OneUdar value of both axes' OnTrigger components.
 * Every other client reads the values back in the same order and applies them with SetActive or
 * direct assignment. PhotonStream values are positional, so the write and read branches form one
 * contract of 24 values (22 bools and 2 ints). Any value added, removed or moved on one side must
 * be mirrored on the other.
 */
using UnityEngine;

public class SyncActive : Photon.MonoBehaviour
{
 
    /// <summary>
    /// Weapon objects; their four active flags are the first values in the stream.
    /// </summary>
    public GameObject Axe1;
    public GameObject Axe2;
    public GameObject Bow;
    public GameObject Bow2;

    /// <summary>
    /// Block and building objects; their flags follow the two OneUdar values, though Farm and Zabor
    /// are sent after ParentImageArmor.
    /// </summary>
    public GameObject BlockPechenko;
    public GameObject BlockApple;
    public GameObject BlockStar;
    public GameObject BlockWood;
    public GameObject BlockStone;
    public GameObject BlockMelnic;
    public GameObject Tower;
    public GameObject Farm;
    public GameObject Zabor;

    public GameObject HeadSprite;
    public GameObject ParentImageArmor;
    public GameObject Hands;
    public GameObject Gun;
    /// <summary>
    /// Heats1 through Heats6 are sent and read in numeric order.
    /// </summary>
    public GameObject Heats1;
    public GameObject Heats2;
    public GameObject Heats3;
    public GameObject Heats4;
    public GameObject Heats5;
    public GameObject Heats6;




    void Update()
    {

    }

    /// <summary>
    /// Photon calls this each serialization tick for the observed view; isWriting is true on the
    /// client that owns the view.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(Axe1.activeSelf);
            stream.SendNext(Axe2.activeSelf);
            stream.SendNext(Bow.activeSelf);
            stream.SendNext(Bow2.activeSelf);

            // The reader unboxes these with (int), so they must stay ints on both sides.
            stream.SendNext(Axe1.GetComponent<OnTrigger>().OneUdar);
            stream.SendNext(Axe2.GetComponent<OnTrigger>().OneUdar);

            stream.SendNext(BlockPechenko.activeSelf);
            stream.SendNext(BlockApple.activeSelf);
            stream.SendNext(BlockStar.activeSelf);
            stream.SendNext(BlockWood.activeSelf);
            stream.SendNext(BlockStone.activeSelf);
            stream.SendNext(BlockMelnic.activeSelf);
            stream.SendNext(Tower.activeSelf);

            // ParentImageArmor sits between Tower and Farm, and the read branch keeps it in that
            // slot.
            stream.SendNext(ParentImageArmor.activeSelf);

            stream.SendNext(Farm.activeSelf);
            stream.SendNext(Zabor.activeSelf);

            stream.SendNext(Heats1.activeSelf);
            stream.SendNext(Heats2.activeSelf);
            stream.SendNext(Heats3.activeSelf);
            stream.SendNext(Heats4.activeSelf);
            stream.SendNext(Heats5.activeSelf);
            stream.SendNext(Heats6.activeSelf);
            stream.SendNext(Hands.activeSelf);
            stream.SendNext(Gun.activeSelf);


        }
        else
        {

            // Each ReceiveNext returns the next value in sequence, so one line out of order shifts
            // every later value onto the wrong object.
            Axe1.SetActive((bool)stream.ReceiveNext());
            Axe2.SetActive((bool)stream.ReceiveNext());

            Bow.SetActive((bool)stream.ReceiveNext());
            Bow2.SetActive((bool)stream.ReceiveNext());

            // Gives the remote axes' OnTrigger components the owner's OneUdar values.
            Axe1.GetComponent<OnTrigger>().OneUdar = (int)stream.ReceiveNext();
            Axe2.GetComponent<OnTrigger>().OneUdar = (int)stream.ReceiveNext();

            BlockPechenko.SetActive((bool)stream.ReceiveNext());
            BlockApple.SetActive((bool)stream.ReceiveNext());
            BlockStar.SetActive((bool)stream.ReceiveNext());
            BlockWood.SetActive((bool)stream.ReceiveNext());
            BlockStone.SetActive((bool)stream.ReceiveNext());
            BlockMelnic.SetActive((bool)stream.ReceiveNext());
            Tower.SetActive((bool)stream.ReceiveNext());

            ParentImageArmor.SetActive((bool)stream.ReceiveNext());


            Farm.SetActive((bool)stream.ReceiveNext());
            Zabor.SetActive((bool)stream.ReceiveNext());

            Heats1.SetActive((bool)stream.ReceiveNext());
            Heats2.SetActive((bool)stream.ReceiveNext());
            Heats3.SetActive((bool)stream.ReceiveNext());
            Heats4.SetActive((bool)stream.ReceiveNext());
            Heats5.SetActive((bool)stream.ReceiveNext());
            Heats6.SetActive((bool)stream.ReceiveNext());
             // Hands and Gun are the last two values, matching the end of the write branch.
             Hands.SetActive((bool)stream.ReceiveNext());
            Gun.SetActive((bool)stream.ReceiveNext());

        }
    }

}
