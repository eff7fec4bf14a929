// The host's part: each scene's objects, components and field values, built in code as the engine
// would load the scene files (which are not written). The art is blank placeholders.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds each scene's objects in code. Build picks the home, tiles or jump scene by index.
    /// Obj, SpriteObj and the other helpers create named objects under a parent, positioned in the
    /// parent's local space. Tiles builds four-column tile blocks as pool patterns and hands every
    /// panel, text and prefab to GameManager last. Jump does the same for the ledge game. The
    /// static song, set before loading, is copied into each MusicDataBase.
    /// </summary>
    public static class Scenes
    {
        /// <summary>The song selected in MusicDataBase.</summary>
        public static int song;

        /// <summary>
        /// Any name other than the three listed must be a number, or int.Parse throws.
        /// </summary>
        public static int Index(string scene) => scene switch
        {
            "home" => 0,
            "tiles" => 1,
            "jump" => 2,
            _ => int.Parse(scene),
        };

        /// <summary>
        /// Every index other than 1 and 2 builds Home, so 5 gives "Home". The returned string is
        /// the scene's name.
        /// </summary>
        public static string Build(int index)
        {
            switch (index)
            {
                case 1: Tiles(); return "Tiles";
                case 2: Jump(); return "Jump";
                default: Home(); return "Home";
            }
        }

        /// <summary>
        /// MusicDatabase adds these twenty names in order, so song 0 selects "Morning Steps".
        /// </summary>
        static readonly string[] songNames =
        {
            "Morning Steps", "River Song", "Little Waltz", "Rain on Glass", "Hill Dance", "Quiet Night",
            "Clock Tower", "Paper Boats", "Summer Road", "Snow March", "Garden Gate", "Old Carousel",
            "Lantern Light", "Harbour Bells", "Windmill", "Falling Leaves", "Silver Moon", "Fox Trot",
            "Last Train", "Sunrise",
        };

        static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0)
        {
            var go = new GameObject(name);
            // Passing false keeps local values, so the x and y below are offsets from the parent.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = new Vector3(x, y, 0);
            return go;
        }

        static GameObject SpriteObj(string name, Transform parent, float x, float y, float width, float height, Color color)
        {
            var go = Obj(name, parent, x, y);
            // The size lives in the scale, so TileScript's lossyScale.y / 2 is half the tile's
            // height.
            go.transform.localScale = new Vector3(width, height, 1);
            var renderer = go.AddComponent<SpriteRenderer>();
            renderer.sprite = new Sprite(name);
            renderer.color = color;
            return go;
        }

        static Text TextObj(string name, Transform parent) => Obj(name, parent).AddComponent<Text>();

        static Transform Canvas() => Obj("Canvas").AddComponent<Canvas>().transform;

        static GameObject Panel(string name, Transform parent, bool active)
        {
            var go = Obj(name, parent);
            go.SetActive(active);
            return go;
        }

        static Camera MainCamera(float size, float y)
        {
            var go = Obj("Main Camera");
            // The tag is what makes this camera Camera.main.
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0, y, -10);
            var camera = go.AddComponent<Camera>();
            camera.orthographicSize = size;
            return camera;
        }

        static void MusicDatabase()
        {
            var go = Obj("MusicDatabase");
            // Tagged because MusicDataBase is found by its tag.
            go.tag = "MusicDatabase";
            var database = go.AddComponent<MusicDataBase>();
            foreach (var name in songNames) database.musicDataList.Add(new MusicData { songName = name });
            database.currentMusicNumSelected = song;
        }

        /// <summary>One clip for each of the twelve notes in each octave that SoundManager's tracks use,
        /// named as they are written there.</summary>
        static SoundManager Sound()
        {
            var go = Obj("SoundManager");
            go.AddComponent<AudioSource>();
            var sound = go.AddComponent<SoundManager>();
            sound.btnClick = new AudioClip("ButtonClick");
            sound.wrongTap = new AudioClip("WrongTap");
            sound.buyComplete = new AudioClip("BuyComplete");
            string[] notes = { "c", "#c", "d", "#d", "e", "f", "#f", "g", "#g", "a", "#a", "b" };
            foreach (var octave in new[] { "-2", "-1", "", "1", "2", "3", "4" })
                foreach (var note in notes)
                    sound.AllTones.Add(new AudioClip(octave.StartsWith("-") ? note.ToUpper() + octave : note + octave));
            return sound;
        }

        static void Services()
        {
            // IntegrationManager sets its static instance in Awake.
            Obj("IntegrationManager").AddComponent<IntegrationManager>();
            Obj("ScreenShot_Sharing_Manager").AddComponent<ScreenShot_Sharing_Manager>();
        }

        static void Player(Transform canvas, Transform lifePanel, Transform notesPanel)
        {
            var data = Obj("PlayerData").AddComponent<PlayerData>();
            data.LevelNumText = TextObj("LevelNumText", canvas);
            data.LifeNumText = TextObj("LifeNumText", canvas);
            data.MusicNotesText = TextObj("MusicNotesText", canvas);
            // On Home all three parents are the canvas itself.
            data.lifePanelNumText = TextObj("LifePanelNumText", lifePanel);
            data.musicPanelNumText = TextObj("MusicPanelNumText", notesPanel);
            data.xpFillImage = Obj("XPFillImage", canvas).AddComponent<Image>();
        }

        static void Home()
        {
            var canvas = Canvas();
            Player(canvas, canvas, canvas);
        }

        // The tiles game: four columns, rows of one screen quarter, blocks of four rows.
        const float ScreenHalf = 5.565f, RowHeight = ScreenHalf / 2, ColumnWidth = ScreenHalf * 2 * 720 / 1280 / 4;

        /// <summary>
        /// ColumnWidth is 5.565 × 2 × 720 / 1280 / 4, about 1.565: the width of a 720 by 1280
        /// screen 11.13 units tall, split into four. Columns 0 to 3 are centred near -2.35, -0.78,
        /// 0.78 and 2.35.
        /// </summary>
        static float Column(int c) => (c - 1.5f) * ColumnWidth;

        static GameObject Tile(string name, Transform row, int column, int rows, bool black)
        {
            // The colour is set before TileScript is added, so this is the colour its Awake stores
            // as the starting one.
            var tile = SpriteObj(name, row, Column(column), 0, ColumnWidth, RowHeight * rows, black ? Color.black : Color.white);
            tile.AddComponent<BoxCollider2D>();
            tile.AddComponent<TileScript>().isBlack = black;
            return tile;
        }

        /// <summary>
        /// The row's centre is (bottom + rows / 2) × RowHeight. Row 0 of one row sits at 0.5 × 2.78
        /// ≈ 1.39. A three-row row starting at 1 sits at 2.5 × 2.78 ≈ 6.96 and spans rows 1 to 4.
        /// </summary>
        static Transform Row(Transform block, float bottom, int rows) => Obj("Row", block, 0, (bottom + rows / 2f) * RowHeight).transform;

        static void NormalRow(Transform block, int index, int black, int collectible = -1)
        {
            var row = Row(block, index, 1);
            for (int c = 0; c < 4; c++)
            {
                // The black tile takes precedence if the black and collectible columns are the
                // same.
                var tile = Tile(c == black ? "Black" : c == collectible ? "Collectible" : "White", row, c, 1, c == black);
                if (c != collectible) continue;
                // A collectible is a white tile (isBlack false) that shows the collectible sprite.
                tile.GetComponent<TileScript>().isCollectible = true;
                tile.GetComponent<SpriteRenderer>().sprite = new Sprite("CollectibleTile");
            }
        }

        /// <summary>A row three rows high whose black tile is a big tile of three segments.</summary>
        static void BigRow(Transform block, int index, int big)
        {
            // The white tiles beside the big tile are three rows tall as well.
            var row = Row(block, index, 3);
            for (int c = 0; c < 4; c++)
            {
                if (c != big) { Tile("White", row, c, 3, false); continue; }
                // The big tile itself gets no collider; only its three segments have one, and
                // these are what TileScript.OnEnable enables again.
                var tile = SpriteObj("BigTile", row, Column(c), 0, ColumnWidth, RowHeight * 3, Color.black);
                var script = tile.AddComponent<TileScript>();
                script.isBlack = true;
                script.isBigTile = true;
                for (int s = 0; s < 3; s++)
                {
                    // Local y of -1/3, 0 and 1/3 with a third of the height each stacks three
                    // equal thirds from bottom to top. At three rows tall, each segment is one
                    // row, about 2.78 units.
                    var segment = Obj("Segment" + (s + 1), tile.transform, 0, (s - 1) / 3f);
                    segment.transform.localScale = new Vector3(1, 1 / 3f, 1);
                    segment.AddComponent<BoxCollider2D>();
                }
            }
        }

        /// <summary>
        /// Four rows of 2.78 make a block one screen high. With a big tile, blacks needs only row
        /// 0's column; otherwise it needs four, and the collectible goes in row 2.
        /// </summary>
        static GameObject Block(int[] blacks, int big = -1, int collectible = -1)
        {
            var block = Obj("Block");
            NormalRow(block.transform, 0, blacks[0]);
            if (big >= 0) BigRow(block.transform, 1, big);
            else for (int r = 1; r < 4; r++) NormalRow(block.transform, r, blacks[r], r == 2 ? collectible : -1);
            Engine.Prefab(block);
            return block;
        }

        static void Tiles()
        {
            // Centred at y 0, so the view spans -5.565 to 5.565.
            var camera = MainCamera(ScreenHalf, 0);
            camera.gameObject.AddComponent<CameraFollow>();
            var target = Obj("CollectibleTarget", camera.transform);
            // As a child of the camera it moves with the view. z 10 against the camera's -10 puts
            // it at world z 0, in the upper left, 0.5 below the top edge.
            target.transform.localPosition = new Vector3(-2.4f, ScreenHalf - 0.5f, 10);

            var canvas = Canvas();
            // Only the loading panel starts shown.
            var loadingPanel = Panel("LoadingPanel", canvas, true);
            var gameplayPanel = Panel("GameplayPanel", canvas, false);
            var gameOverPanel = Panel("GameOverPanel", canvas, false);
            var shopPanel = Panel("ShopPanel", canvas, false);
            var lifeShopPanel = Panel("LifeShopPanel", shopPanel.transform, false);
            lifeShopPanel.AddComponent<Animation>();
            var notesShopPanel = Panel("NotesShopPanel", shopPanel.transform, false);
            notesShopPanel.AddComponent<Animation>();

            MusicDatabase();
            Services();
            var sound = Sound();

            // Placed 0.06 below the bottom edge of the starting view.
            var tilesParent = Obj("TilesParent", null, 0, -ScreenHalf - 0.06f);
            var poolObject = Obj("ScriptPool");
            var pool = poolObject.AddComponent<ScriptPool>();
            pool.tilesParent = tilesParent.transform;
            pool.TS = poolObject.AddComponent<TilesSpawner>();
            // Each pattern is an order of columns 0 to 3, so every column gets one black tile in a
            // normal block.
            int[][] patterns = { new[] { 0, 2, 1, 3 }, new[] { 3, 1, 2, 0 }, new[] { 1, 3, 0, 2 }, new[] { 2, 0, 3, 1 } };
            foreach (var pattern in patterns)
                pool.pool.Add(new PooledObjects { gameObj = Block(pattern), amount = 22 });
            // Black in column 1 of row 0, with the big tile in column 2; the next block uses
            // column 2 and then column 0.
            pool.pool.Add(new PooledObjects { gameObj = Block(new[] { 1 }, big: 2), amount = 6 });
            pool.pool.Add(new PooledObjects { gameObj = Block(new[] { 2 }, big: 0), amount = 6 });
            // Pattern 0 has its row 2 black in column 1, so the collectible in column 3 never
            // meets it.
            pool.pool.Add(new PooledObjects { gameObj = Block(patterns[0], collectible: 3), amount = 12 });

            var marker = SpriteObj("Marker", null, 0, 0, ColumnWidth * 0.8f, 0.4f, new Color(0.3f, 0.7f, 1, 1));
            // Hidden at the start; TileScript.BigTileKill hides it again.
            marker.SetActive(false);
            var particle = SpriteObj("Particle", null, 0, 0, 0.5f, 0.5f, new Color(1, 0.85f, 0.2f, 1));
            Engine.Prefab(particle);

            Player(canvas, lifeShopPanel.transform, notesShopPanel.transform);

            // GameManager is built last, when every object it is given already exists.
            var gm = Obj("GameManager").AddComponent<GameManager>();
            gm.GameplayPanel = gameplayPanel;
            gm.GameOverPanel = gameOverPanel;
            gm.currentScoreText = TextObj("ScoreText", gameplayPanel.transform);
            gm.CurrentSongName = TextObj("SongNameText", gameplayPanel.transform);
            gm.collectibleCounterText = TextObj("NotesCounterText", gameplayPanel.transform);
            gm.GameOverCurrentScoreValueText = TextObj("GameOverScoreText", gameOverPanel.transform);
            gm.GameOverHighscoreValueText = TextObj("GameOverBestText", gameOverPanel.transform);
            gm.bigTileTapObject = marker;
            gm.collectibleTileSprite = new Sprite("CollectibleTile");
            gm.normalSprite = new Sprite("Tile");
            gm.soundManager = sound;
            gm.collectibleParticle = particle;
            gm.collectibleTargetObject = target;
            gm.shopPanel = shopPanel;
            gm.loadingPanel = loadingPanel;
            gm.poolscript = pool;
        }

        static void Jump()
        {
            var theme = new Color(0.4f, 0.8f, 1, 1);
            // Built before the ledge pool, whose tiles are coloured from themeColor[0].
            Obj("ThemeManager").AddComponent<PianoJumpGame.ThemeManager>().themeColor = new[] { theme };
            // A half-height of 5 at y 3.5 shows -1.5 to 8.5.
            var camera = MainCamera(5, 3.5f);
            var cameraFollow = camera.gameObject.AddComponent<PianoJumpGame.CameraFollow>();
            cameraFollow.cameraSpeed = 1;

            var canvas = Canvas();
            var gameplayPanel = Panel("GameplayPanel", canvas, true);
            var gameOverPanel = Panel("GameOverPanel", canvas, false);

            MusicDatabase();
            Sound();
            Services();

            var ledgePrefab = SpriteObj("Ledge", null, 0, 0, 1.6f, 0.3f, Color.white);
            ledgePrefab.AddComponent<LedgeScript>();
            Engine.Prefab(ledgePrefab);
            var poolObject = Obj("LedgePool");
            poolObject.AddComponent<PianoJumpGame.ScriptPool>().pool.Add(new PianoJumpGame.PooledObjects { gameObj = ledgePrefab, amount = 10 });
            // The start ledge is 0.3 tall at y 0, so its top is at 0.15. The ball below, 0.5 tall
            // at y 0.413, has its bottom at 0.163, just above the ledge.
            var startLedge = SpriteObj("Ledge", poolObject.transform, -1.1f, 0, 1.6f, 0.3f, theme);
            startLedge.AddComponent<LedgeScript>();
            Obj("LedgeSpawner").AddComponent<LedgeSpawner>().ledgePrefab = ledgePrefab;

            SpriteObj("Ball", null, -1.1f, 0.413f, 0.5f, 0.5f, new Color(1, 0.4f, 0.4f, 1)).AddComponent<PianoJumpGame.BallScript>();

            var gm = Obj("GameManager").AddComponent<PianoJumpGame.GameManager>();
            gm.GameplayPanel = gameplayPanel;
            gm.GameOverPanel = gameOverPanel;
            gm.currentScoreText = TextObj("ScoreText", gameplayPanel.transform);
            gm.goCurrentScoreText = TextObj("GoScoreText", gameOverPanel.transform);
            gm.goHighScoreText = TextObj("GoHighScoreText", gameOverPanel.transform);
            gm.adImage = Obj("AdImage", gameOverPanel.transform).AddComponent<Image>();
            // Linked once the game manager exists.
            cameraFollow.gm = gm;
        }
    }
}
