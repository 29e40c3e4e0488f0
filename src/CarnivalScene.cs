/*
 * Runs a timed coin-collecting round on a board. Start resets the grid occupancy and masks and
 * builds the scene layers. InitGrids then lays a tile on every cell, turns up to three cells into
 * bombs and the rest into coins, and counts the coins in the static coinsCount. The clock starts
 * only after the board is built. Each frame, Update shows the whole seconds left, or ends the
 * round once time runs out or no coins remain, switching back to the main scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CarnivalScene : SceneBase<CarnivalScene> {
    protected float durationTime = 10f;
    public UILabel leftTime;
    protected float startTime;
    protected bool isStart;
    private AudioSource tiktokSound;


    /// <summary>
    /// 当前嘉年华金币剩余个数
    /// </summary>
    public static int coinsCount = 0;
    /// <summary>
    /// Places one coin with num 5 on cell (row, col) of battleLayer2, at half scale, and marks its
    /// cell as occupied. The cell is written to the loaded prefab's component before cloning. The
    /// name is plain concatenation: row 2, col 3 gives "coin_23". Nothing is placed if the prefab
    /// does not load.
    /// </summary>
    protected void MakeCoins(int row, int col) {
        GameObject coin_item = Resources.Load( GameData.GetBattlePath( "coin_item" ), typeof( GameObject ) ) as GameObject;
        if (coin_item != null) {
            CarnivalCoinItem item = coin_item.GetComponent<CarnivalCoinItem>();
            item.matrixPos = new Vector2(row, col);

            GameObject coin =
                Instantiate(coin_item) as GameObject;
            if (coin != null) {
                coin.name = "coin_" + row.ToString() + col.ToString();
                CarnivalCoinItem carnivalCoin = coin.GetComponent<CarnivalCoinItem>();
                if (carnivalCoin != null) {
                    carnivalCoin.num = 5;
                    carnivalCoin.SetOccupancyGrid();
                }
                coin.transform.parent = GameData.GetSceneElement( "battleLayer2" ).transform;
                coin.transform.localPosition = MaskGrid.MatrixFit(row, col, 0);
                coin.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                coin.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Same steps as MakeCoins, for a bomb: sprite "bomb", num 10, full scale, and the given
    /// bombTime passed to its CarnivalBombItem.
    /// </summary>
    protected void MakeBombs(int row, int col, float bombTime) {
        GameObject bomb_item = Resources.Load( GameData.GetBattlePath( "bomb_item" ), typeof( GameObject ) ) as GameObject;
        if (bomb_item != null) {
            CarnivalBombItem item = bomb_item.GetComponent<CarnivalBombItem>();
            item.matrixPos = new Vector2(row, col);

            GameObject bomb =
                Instantiate(bomb_item) as GameObject;
            if (bomb != null) {
                bomb.name = "bomb_" + row.ToString() + col.ToString();
                UISprite _sprite = bomb.GetComponent<UISprite>();
                if (_sprite != null) {
                    _sprite.spriteName = "bomb";
                }
                CarnivalBombItem carnivalBomb = bomb.GetComponent<CarnivalBombItem>();
                if (carnivalBomb != null) {
                    carnivalBomb.num = 10;
                    carnivalBomb.bombTime = bombTime;
                    carnivalBomb.SetOccupancyGrid();
                }
                bomb.transform.parent = GameData.GetSceneElement( "battleLayer2" ).transform;
                bomb.transform.localPosition = MaskGrid.MatrixFit(row, col, 0);
                bomb.transform.localScale = Vector3.one;
                bomb.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Each row's columns run from GetMapGridRowOffset(i) up to GetMapGridCols(i), and every cell
    /// goes into posList. Bombs take cells out of that list and coins fill all that remain, so each
    /// cell gets exactly one of the two.
    /// </summary>
    protected override void InitGrids() {
        SetCurrentRoute( Vector2.zero, Vector2.zero );
        //生成地图
        GameObject mask_item =
            Resources.Load( GameData.GetBattlePath( "mask_new" ), typeof( GameObject ) ) as GameObject;

        GameObject grid_item =
            Resources.Load( GameData.GetBattlePath( "grid" ), typeof( GameObject ) ) as GameObject;

        GameObject portal_item =
            Resources.Load( GameData.GetBattlePath( "portal" ), typeof( GameObject ) ) as GameObject;
        GameObject battleLayer0Obj = battleLayer0.gameObject;
        GameObject battleLayer1Obj = battleLayer1.gameObject;
        GameObject battleLayer2Obj = battleLayer2.gameObject;
        // At most three bombs are placed. The first gets bombTime 4 and each placed bomb adds one,
        // so placed bombs get 4, 5 and 6 in turn.
        int bombCount = 3;
        float bombTime = 4f;
        List<Vector2> posList = new List<Vector2>();

        //生成普通地块
        for (int i = 0; i < GameMacro.rows; i++) {
            for (int j = GameData.GetMapGridRowOffset( i ), jEnd = GameData.GetMapGridCols( i ); j < jEnd; j++) {
                GameObject gridObj =
                    Instantiate(grid_item) as GameObject;
                gridObj.name = "grid_" + i.ToString() + j.ToString();
                gridObj.transform.parent = battleLayer0Obj.transform;
                gridObj.transform.localPosition = MaskGrid.MatrixFit(i, j, 0);
                gridObj.transform.localScale = Vector3.one;

                UISprite sprite4Grid = gridObj.GetComponent<UISprite>();
                sprite4Grid.atlas = mapCollectionData;
                sprite4Grid.depth = i;
                if (sprite4Grid != null) {
                    // Random.Range with ints excludes the upper bound, so the variant is 1 to 11.
                    // For example, mapNumber 7 and a roll of 4 give "map_007_opened_004".
                    string spriteName = "map_" +
                                        string.Format( "{0:D3}",
                                            mapNumber
                                        ) + "_opened_" +
                                        string.Format( "{0:D3}",
                                            UnityEngine.Random.Range(
                                                1,
                                                12
                                            )
                                        );

                    sprite4Grid.spriteName = spriteName;
                }
                Vector2 pos = new Vector2((float) i, (float) j);
                posList.Add( pos );

                TileGrid tg = gridObj.GetComponent<TileGrid>();
                if (tg != null) {
                    tg.MatrixPos = pos;
                }
            }
        }

        //生成炸弹
        for (int k = 0; k < bombCount; k++) {
            // Each bomb is drawn from its own third of the list, using the list's size at that
            // moment. With 25 cells, k=0 picks from 0..7; with 24 left, k=1 picks from 8..15; with
            // 23 left, k=2 picks from 15..22.
            int index = UnityEngine.Random.Range( posList.Count * k / 3, posList.Count * (k + 1) / 3 );
            float prob = UnityEngine.Random.Range( 0f, 1f );
            // Each bomb is placed with 95% odds. A skipped bomb leaves its cell in the list, so
            // that cell becomes a coin, and bombTime does not advance.
            if (prob < 0.95f) {
                MakeBombs( (int) posList[index].x, (int) posList[index].y, bombTime );
                bombTime++;
                posList.RemoveAt( index );
            }
        }

        //生成金币
        for (int k = 0; k < posList.Count; k++) {
            MakeCoins( (int) posList[k].x, (int) posList[k].y );
            // coinsCount is static and counts up from its current value, which is why Update sets
            // it back to zero when a round ends.
            coinsCount++;
        }
    }


    #region !! Singleton
    protected override void Awake() {
        base.Awake();
        SetIntance( this );
    }
    #endregion

    protected override void Start() {
        base.Start();
        // The ticking sound's AudioSource is kept so that Update can destroy its object when the
        // round ends.
        tiktokSound = Singleton2Mono<AudioManager>.GetInstance().PlayTiktok();

        if (!GameData.eventData) {
            Analytics.Init();
        }

        GameMacro.SetGridSize( 5, 5 );
        GridBase.ResetOccupancyMaskGrids();
        MaskControl.instance.ResetEx( false );

        InitSceneLayers();

        InitGrids();
        // The clock starts after InitGrids, so building the board does not eat into the round.
        startTime = Time.time;
        isStart = true;
    }

    protected override void Update() {
        if (isStart) {
            // The round ends on whichever comes first: durationTime has elapsed or coinsCount is
            // zero or below.
            if (Time.time - startTime >= durationTime || coinsCount <= 0) {
                if (tiktokSound != null) {
                    NGUITools.Destroy( tiktokSound.gameObject );
                }
                GameData.curSceneObject.SetActive( false );
                GameData.SwitchScene( SceneType.eMain );
                GameData.curSceneObject.SetActive( true );
                // Clearing isStart makes this ending branch run once.
                isStart = false;
                CarnivalScene.coinsCount = 0;
            } else {
                float timeRest = durationTime - (Time.time - startTime);
                if (leftTime != null) {
                    // CeilToInt rounds up, so 3.2 s left shows "4" and the label reads 1 until
                    // time is up.
                    leftTime.text = Mathf.CeilToInt( timeRest ).ToString();
                }
                Debug.Log( "time rest =>" + timeRest );
            }
        }
        base.Update();
    }
}
