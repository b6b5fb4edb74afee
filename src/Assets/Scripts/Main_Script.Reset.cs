/*
 * Clears the current level so another can be built: it stops every coroutine on this component,
 * silences the enemy alert on the game scene, destroys spawned stars, items, lines and helper
 * objects, and empties the per-level lists. It shares these fields with the other parts of the
 * partial Main_Script class.
 */
using UnityEngine;

public partial class Main_Script : MonoBehaviour {

    void reset() {
        StopAllCoroutines();
        // The alert is stopped only when music is enabled in the game scene. The background music
        // then goes back to MusicVolume / 1.67, so a music volume of 1.0 gives about 0.6.
        if (Application.loadedLevelName == "PushTheBox - Game" && SaveValue.Instance.MUSIC) {

            if (Enemy_Alert != null) {
                if (Enemy_Alert.isPlaying) {
                    Enemy_Alert.Stop();
                    BGM_Game.volume = (SaveValue.Instance.MusicVolume/1.67f);
                }
            }
        }

        if (latarBG != null) {
            // The background object survives when onClear is set and is destroyed otherwise.
            if (!onClear) {
                Destroy(latarBG.gameObject);
            }
        }

        //balikin track scout kalo touchnya kedeteksi
        for (int i = 0; i < scoutInGame.Count; i ++ ) {
            // This runs before scoutInGame is cleared below, because after that the scouts can no
            // longer be reached to reparent their tracks.
            scoutInGame[i].gameObject.GetComponent<scout_script>().track.transform.parent = scoutInGame[i].transform;
        }

        for (int i = 0; i < item.Length; i++) {
			if(item[i] != null) {
                    Destroy(item[i].gameObject);
            }
		}
        for (int i = 0; i < star.Count; i++) {         
            if(star[i] != null) {
                Destroy(star[i].gameObject);
            }
        }

        stopcek = true;
        // Of these lists, only star has its objects destroyed in this method; the others only lose
        // their references here.
        teks.Clear();
        star.Clear();
        wolfInGame.Clear();
        jalur.Clear();
        fanInGame.Clear();
        springInGame.Clear();
        portalInGame.Clear();
        escalatorInGame.Clear();
        laserInGame.Clear();
        scoutInGame.Clear();
        holeInGame.Clear();
        duri.Clear();
        fire.Clear();

        // Null entries are skipped because an element may already have been destroyed.
        if(myLine.Count > 0) {
            for(int i = 0; i <myLine.Count;i++) {
                if(myLine[i] != null) {
                    Destroy(myLine[i].gameObject);
                }
            }
            myLine.Clear();
        }

        if(editorLine.Count > 0) {
            for (int i = 0; i < editorLine.Count; i++) {
                if (editorLine[i] != null) {
                    Destroy(editorLine[i].gameObject);
                }
            }
            editorLine.Clear();
        }
        if(chaser != null) {
            Destroy(chaser.gameObject);
        }
        if (latarBata != null) {
            Destroy(latarBata.gameObject);
        }
    }
}
