/*
 * Runs a room-decorating level in which each Set method plays a sound, marks its slot in the
 * shared progress array and puts the chosen sprite on its target image. Update checks the array
 * every frame and shows the completion object once every slot is true. ActiveManagerCat switches
 * the menu panels so that only one is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RoomManager : MonoBehaviour
{
    public Transform LampCoverLeft;
    public Transform LampCOverRight;
    public Transform curtains;
    public Transform carpet;
    public Transform wall;
    public Transform hanging;
    public GameObject particleEE;
    public GameObject[] Menu;
    public GameObject lvlComplete;
    /// <summary>
    /// Static, so all instances share it; Start replaces it with ten false slots, and Update needs
    /// all ten set before the level counts as complete.
    /// </summary>
    public static bool[] progress;


    void Start()
    {

        progress = new bool[10];
        // Opens the first menu panel and hides the others.
        ActiveManagerCat(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Returns at the first false slot, so lvlComplete is only activated when every slot is
        // true, and then it is activated again on each later frame.
        foreach (bool b in progress)
        {
            if (!b)
            {
                return;
            }
        }

        lvlComplete.SetActive(true);
    }





    public void SetSprite(Sprite sprt)
    {
        AudioHandler.ado.PlayerA(8);
        // Slot 4 covers both lamp covers: each one gets the sprite and its own particle effect at
        // its position.
        progress[4] = true;
        Image im = LampCoverLeft.GetComponent<Image>();
        // A missing Image makes this check false, so the sprite is skipped but the slot is still
        // marked done.
        if (im)
            im.sprite = sprt;

        Instantiate(particleEE, LampCoverLeft.position, Quaternion.identity);

        Image im2 = LampCOverRight.GetComponent<Image>();
        if (im2)
            im2.sprite = sprt;
        Instantiate(particleEE, LampCOverRight.position, Quaternion.identity);

    }

    public void SetCurtain(Sprite sprt)
    {
        AudioHandler.ado.PlayerA(6);
        progress[0] = true;
        Image im = curtains.GetComponent<Image>();
        if (im)
            im.sprite = sprt;

    }

    public void SetCarpet(Sprite sprt)
    {
        AudioHandler.ado.PlayerA(6);
        progress[1] = true;
        Image im = carpet.GetComponent<Image>();
        if (im)
            im.sprite = sprt;

    }

    public void SetWall(Sprite sprt)
    {
        AudioHandler.ado.PlayerA(6);
        progress[2] = true;
        Image im = wall.GetComponent<Image>();
        if (im)
            im.sprite = sprt;

    }
    public void SetHanging(Sprite sprt)
    {
        AudioHandler.ado.PlayerA(6);
        progress[3] = true;
        Image im = hanging.GetComponent<Image>();
        if (im)
            im.sprite = sprt;

    }

    /// <summary>
    /// Shows Menu[ii] and hides every other panel; an ii outside the array hides them all.
    /// </summary>
    public void ActiveManagerCat(int ii)
    {
        for (int i = 0; i <= Menu.Length - 1; i++)
        {
            if (i != ii)
            {
                Menu[i].SetActive(false);
            }
            else if (i == ii)
            {
                Menu[i].SetActive(true);
            }
        }
    }
}
