using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Sits on a Tilemap of chest tiles. The player at a closed chest presses E to start its puzzle.
/// </summary>
public class ChestScript : MonoBehaviour
{
    [SerializeField]
    private PuzzleHandler puzzleHandler;
    [SerializeField]
    private XP_Script xpScript;

    [Header("Chest Tiles")]
    [SerializeField]
    private TileBase chestTile;
    [SerializeField]
    private TileBase goldChestTile;
    [SerializeField]
    private TileBase openedChestTile;

    [Header("XP Ranges")]
    [SerializeField]
    private int minXP, maxXP, goldMinXP, goldMaxXP;

    private Tilemap chestMap;
    private Transform plr;

    private void Awake()
    {
        chestMap = GetComponent<Tilemap>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            plr = collision.transform;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            plr = null;
        }
    }

    private void Update()
    {
        if (plr != null && Input.GetKeyDown(KeyCode.E))
        {
            Vector3Int cell = chestMap.WorldToCell(plr.position);
            TileBase tile = chestMap.GetTile(cell);
            if (tile == chestTile)
            {
                puzzleHandler.ChestAttempt(minXP, maxXP, false, cell, tile.name);
            }
            else if (tile == goldChestTile)
            {
                puzzleHandler.ChestAttempt(goldMinXP, goldMaxXP, true, cell, tile.name);
            }
        }
    }

    /// <summary>
    /// Leaves the chest at that cell opened, so it can't be opened again.
    /// </summary>
    public void cReset(Vector3Int chestPosition, string chestName)
    {
        chestMap.SetTile(chestPosition, openedChestTile);
    }

    /// <summary>
    /// Adds a random amount of XP from minXP to maxXP, both included.
    /// </summary>
    public void GrantXP(int minXP, int maxXP)
    {
        xpScript.AddXP(Random.Range(minXP, maxXP + 1));
    }
}
