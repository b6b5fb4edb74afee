/*
 * Handles one detection probe on a wolf; it decides whether that wolf has spotted the swine and,
 * if so, starts the wolf's chase and alert. OnCollisionStay runs only while main.lose is false and
 * main.detecting is true, and only for a full-size swine or one of its two shadows. What it checks
 * depends on which child the probe is ("wolf's shadow", "checkLeft" or "checkRight") and on
 * ps.arahWolf ("kiri", "kanan", "atas" or "bawah"). The head probe scans grid cells in a straight
 * line from the wolf, while the body probes test one side cell next to the wolf. A spotting sets
 * ps.discovered and clears main.detecting, and that flag also blocks this and any other probe
 * until it is set true again. The shared tail then either fails the wolf, starts the chase and
 * runs delay() for the alert effects, or undoes the spotting while the wolf is waiting.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Must sit on a child of the wolf object, because Start reads wolf_script from transform.parent
/// and the chase code moves that parent.
/// </summary>
public class cekCollision : MonoBehaviour {


    /// <summary>
    /// Controller script found by name in Start; it supplies the shared flags (lose, detecting,
    /// invisibleSwine), the swine object and the grids map, mapObj and emptyObj, which are indexed
    /// [row, column].
    /// </summary>
    private Main_Script main;

    /// <summary>
    /// The wolf's script on the parent object; its grid coordinates koorWolfX/koorWolfY, facing
    /// arahWolf and the flags discovered and waiting drive every branch below.
    /// </summary>
    private wolf_script ps;

        /// <summary>
        /// Set only when the head probe touches the swine while the wolf is already discovered;
        /// with detecting false it sends control to ps.failed().
        /// </summary>
        private bool fail;
        /// <summary>
        /// Result of the head probe's line scan: starts true and becomes false at the first cell
        /// that stops the sight line.
        /// </summary>
        private bool found;
        /// <summary>
        /// Set true together with found before any branch reads it, so the body checks test it
        /// after it has been set.
        /// </summary>
        private bool seen;


    /// <summary>
    /// Highest column index the "kanan" scan may reach, chosen from main.gameMode; as a field it
    /// keeps its last value (0 at first) when the mode is neither 1 nor 2.
    /// </summary>
    private int maxX;
    /// <summary>
    /// Highest row index the "bawah" scan may reach, chosen from main.gameMode in the same way as
    /// maxX.
    /// </summary>
    private int maxY;

    /// <summary>
    /// Parent x and y saved just before the chase calls, so the wolf can be put back at that spot
    /// afterwards.
    /// </summary>
    private float getX2;
    private float getY2;
	// Use this for initialization
	void Start () {
        // GameObject.Find matches by name, so the scene needs an object named exactly "Controller"
        // carrying Main_Script, or every later use of main fails.
        main = GameObject.Find("Controller").GetComponent<Main_Script>();
        ps = transform.parent.GetComponent<wolf_script>();

        

	}
	
	// Update is called once per frame
	void Update () {

        
	}

    void OnCollisionStay(Collision obj)
    {
        // detecting acts as a shared gate: once any probe clears it, this and every other probe
        // ignore further contacts until something sets it true again, and OnCollisionStay fires on
        // every physics step.
        if (main.lose == false && main.detecting == true) {
            // The swine and both of its shadow objects count as contact, so touching a shadow
            // alone is enough to start the checks.
            if (obj.gameObject.name == "swine" || obj.gameObject.name == "swine's shadow1" || obj.gameObject.name == "swine's shadow2") {
                // checking full scale.
                if (Mathf.Round(main.swine.transform.localScale.x) == 1 || Mathf.Round(main.swine.transform.localScale.x) == 1) {
                    if (Mathf.Round(main.swine.transform.localScale.y) == 1 || Mathf.Round(main.swine.transform.localScale.y) == 1) {
                        // These are reset on every contact so results from an earlier physics step
                        // never leak into this one.
                        fail = false;
                        found = true;
                        seen = true;

                        // Each facing has the same three probe cases, mirrored: the head scan runs
                        // along the facing direction, and the body probes test the cells on either
                        // side of the wolf.
                        if (ps.arahWolf == "kiri") {
                            //Head Shadow
                            if (gameObject.name == "wolf's shadow") {
                                // If the head touches the swine after the wolf has already spotted
                                // it, the contact counts as a failure rather than a new spotting.
                                if (ps.discovered == true) {
                                    main.detecting = false;
                                    fail = true;
                                } else {
                                    
                                    // Walks left along the wolf's row, from column koorWolfX-1
                                    // down to 0; with koorWolfX 3 it visits columns 2, 1 and 0.
                                    for (int i = 1; i <= ps.koorWolfX; i++) {
                                        // Only cells whose rounded x is at least the swine's
                                        // rounded x are judged; other cells are skipped without
                                        // ending the loop.
                                        if (Mathf.Round(main.emptyObj[ps.koorWolfY, ps.koorWolfX - i].transform.position.x) >= Mathf.Round(main.swine.transform.position.x)) {
                                            int jenis = main.map[ps.koorWolfY, ps.koorWolfX - i];
                                            
                                            // Only cell values 0, 4, 5, 6, 10 to 14 and 20 let the
                                            // sight line continue; any other value ends the scan
                                            // with found false.
                                            if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13 || jenis == 14 || jenis == 20) {
                                                // A cell holding 4 lets the line through only while
                                                // its object's UIButtonMaxi shows frame 0; any other
                                                // frame ends the scan.
                                                if (jenis == 4 && main.mapObj[ps.koorWolfY, ps.koorWolfX - i].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0) {
                                                    found = false;
                                                    break;
                                                }
                                            } else {
                                                found = false;
                                                break;
                                            }
                                        }
                                    }

                                    // A clear line spots the swine: clearing main.detecting stops
                                    // further probe handling, and discovered switches the tail
                                    // below to the chase branch.
                                    if (found == true) {
                                        if (ps.discovered == false) {
                                            main.detecting = false;
                                            ps.discovered = true;
                                        } else {

                                            return;
                                            
                                        }
                                    }
                                }   

                            }

                            // Body Left
                            else if (gameObject.name == "checkLeft" && ps.discovered == false) {
                                    // main.l bounds the row index here, so the row below the wolf
                                    // is read only when koorWolfY+1 is still inside the map.
                                    if (ps.koorWolfY < main.l - 1) {
                                        int jenis = main.map[ps.koorWolfY + 1, ps.koorWolfX];


                                        // The swine's row and column come from main.checkMatrix;
                                        // if the swine's own cell holds 8, the body probe never
                                        // spots it.
                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY + 1) {
                                                // The swine must be in the side row, at the wolf's
                                                // column or the one before it; with the wolf at
                                                // column 4, columns 4 and 3 count.
                                                if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX || main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX - 1) {
                                                    // The side cell next to the wolf, not the swine's
                                                    // cell, must hold one of the listed values for the
                                                    // spotting to count.
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                            }


                            // Body Right
                            else if (gameObject.name == "checkRight" && ps.discovered == false) {
                                    // Mirror of the checkLeft case on the other side: it uses the
                                    // row above, which exists only when koorWolfY is above 0.
                                    if (ps.koorWolfY > 0) {
                                        int jenis = main.map[ps.koorWolfY - 1, ps.koorWolfX];
                                    

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY - 1) {
                                                if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX || main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX - 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }
                            } else {
                                // Any other probe, or a body probe on a wolf that is already
                                // discovered, leaves at once and skips the shared tail.
                                return;
                            }
                            
                        } //end kiri

                        else if (ps.arahWolf == "kanan") {
                            //Head Shadow
                            if (gameObject.name == "wolf's shadow") {
                                if (ps.discovered == true) {
                                    main.detecting = false;
                                    fail = true;
                                } else {

                                    // In modes 1 and 2 the scan may reach column 6 or 9; any other
                                    // mode keeps the previous maxX.
                                    if (main.gameMode == 1) {
                                        maxX = 6;
                                    } else if (main.gameMode == 2) {
                                        maxX = 9;
                                    }

                                    // Walks right from koorWolfX+1 to maxX; in mode 1 with
                                    // koorWolfX 3 that is columns 4, 5 and 6, and when koorWolfX
                                    // is already maxX the loop does not run and found stays true.
                                    for (int i = 1; i <= maxX - ps.koorWolfX; i++) {
                                        // This facing compares raw positions without rounding, so
                                        // only cells whose x does not exceed the swine's x are
                                        // judged.
                                        if (main.emptyObj[ps.koorWolfY, ps.koorWolfX + i].transform.position.x <= main.swine.transform.position.x) {
                                            int jenis = main.map[ps.koorWolfY, ps.koorWolfX + i];
                                            
                                            if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20  ) {
                                                if (jenis == 4 && main.mapObj[ps.koorWolfY, ps.koorWolfX + i].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0) {
                                                    found = false;
                                                    break;
                                                }
                                            } else {
                                                found = false;
                                                break;
                                            }
                                        }
                                    }

                                        if (found == true) {
                                            if (ps.discovered == false) {
                                                main.detecting = false;
                                                ps.discovered = true;
                                            } else {
                                                
                                                return;
                                                
                                            }
                                        }
                                } 

                            }

                            // Body Left
                            else if (gameObject.name == "checkLeft" && ps.discovered == false) {
                                    // For this facing, checkLeft looks at the row above and at the
                                    // wolf's column or the next one.
                                    if (ps.koorWolfY > 0) {
                                        int jenis = main.map[ps.koorWolfY - 1, ps.koorWolfX];
                                   

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY - 1) {
                                                if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX || main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX + 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                            }


                            // Body Right
                            else if (gameObject.name == "checkRight" && ps.discovered == false) {
                                    // checkRight uses the row below, so koorWolfY must be under
                                    // main.l-1 for the index to stay in range.
                                    if (ps.koorWolfY < main.l - 1) {
                                        int jenis = main.map[ps.koorWolfY + 1, ps.koorWolfX];
                                

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY + 1) {
                                                if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX || main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX + 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                            } else {
                                // As in the other facings, any probe that matched nothing leaves
                                // before the shared tail.
                                return;
                            }
                        } // end kanan

                        else if (ps.arahWolf == "atas") {
                            //Head Shadow
                            if (gameObject.name == "wolf's shadow") {
                                if (ps.discovered == true) {
                                    main.detecting = false;
                                    fail = true;
                                } else {
                                    // Walks up the wolf's column from row koorWolfY-1 to 0, and
                                    // only cells whose y is at or below the swine's y are judged;
                                    // with koorWolfY 2 it visits rows 1 and 0.
                                    for (int i = 1; i <= ps.koorWolfY; i++) {
                                        if (main.emptyObj[ps.koorWolfY - i, ps.koorWolfX].transform.position.y <= main.swine.transform.position.y) {
                                            int jenis = main.map[ps.koorWolfY - i, ps.koorWolfX];
                                            
                                            if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                if (jenis == 4 && main.mapObj[ps.koorWolfY - i, ps.koorWolfX].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0) {
                                                    found = false;
                                                    break;
                                                }
                                            } else {
                                                found = false;
                                                break;
                                            }
                                        }
                                    }

                                    if (found == true) {
                                        if (ps.discovered == false) {
                                            main.detecting = false;
                                            ps.discovered = true;
                                        } else {

                                            return;
                                            
                                        }
                                    }
                                } 

                            }

                            // Body Left
                            else if (gameObject.name == "checkLeft" && ps.discovered == false) {
                                    // Here the body probes test columns: checkLeft uses the column
                                    // before the wolf, so koorWolfX must be above 0.
                                    if (ps.koorWolfX > 0) {

                                        int jenis = main.map[ps.koorWolfY, ps.koorWolfX - 1];
                                        

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX - 1) {
                                                // The swine must be in the side column, in the
                                                // wolf's row or the row before it.
                                                if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY || main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY - 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                            }


                            // Body Right
                            else if (gameObject.name == "checkRight" && ps.discovered == false) {
                                    // main.p bounds the column index, so the next column is read
                                    // only when koorWolfX+1 is inside the map.
                                    if (ps.koorWolfX < main.p - 1) {
                                        int jenis = main.map[ps.koorWolfY, ps.koorWolfX + 1];
                                    

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX + 1) {
                                                if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY || main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY - 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13 || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                            } else {
                                // Any probe that matched nothing leaves before the shared tail.
                                return;
                            }
                        } // end atas
                        else if (ps.arahWolf == "bawah") {
                            //Head Shadow
                            if (gameObject.name == "wolf's shadow") {
                                if (ps.discovered == true) {
                                    main.detecting = false;
                                    fail = true;
                                } else {
                                    // In modes 1 and 2 the scan may reach row 4 or 7; any other
                                    // mode keeps the previous maxY.
                                    if (main.gameMode == 1) {
                                        maxY = 4;
                                    } else if (main.gameMode == 2) {
                                        maxY = 7;
                                    }

                                    // Walks down the column from koorWolfY+1 to maxY; in mode 1
                                    // with koorWolfY 1 that is rows 2, 3 and 4, and only cells
                                    // whose y is at or above the swine's y are judged.
                                    for (int i = 1; i <= maxY - ps.koorWolfY; i++) {
                                        if (main.emptyObj[ps.koorWolfY + i, ps.koorWolfX].transform.position.y >= main.swine.transform.position.y) {
                                            int jenis = main.map[ps.koorWolfY + i, ps.koorWolfX];
                                            
                                            if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20  ) {
                                                if (jenis == 4 && main.mapObj[ps.koorWolfY + i, ps.koorWolfX].GetComponent<UIButtonMaxi>().GetCurrentFrame() != 0) {
                                                    found = false;
                                                    break;
                                                }
                                            } else {
                                                found = false;
                                                break;
                                            }
                                        }
                                    }

                                    if (found == true) {
                                        if (ps.discovered == false) {
                                            main.detecting = false;
                                            ps.discovered = true;
                                        } else {
                                            
                                            return;
                                            
                                        }
                                    }
                                } 

                            }

                            // Body Left
                            else if (gameObject.name == "checkLeft" && ps.discovered == false) {
                                    // For this facing checkLeft uses the next column and
                                    // checkRight the previous one, and both accept the wolf's row
                                    // or the row after it.
                                    if (ps.koorWolfX < main.p - 1) {
                                        int jenis = main.map[ps.koorWolfY, ps.koorWolfX + 1];
                                      

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX + 1) {
                                                if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY || main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY + 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                            }


                            // Body Right
                            else if (gameObject.name == "checkRight" && ps.discovered == false) {
                                    // The previous column exists only when koorWolfX is above 0.
                                    if (ps.koorWolfX > 0) {
                                        int jenis = main.map[ps.koorWolfY, ps.koorWolfX - 1];
                                      

                                        if (main.map[main.checkMatrix(main.swine.transform.position.y, "y"), main.checkMatrix(main.swine.transform.position.x, "x")] != 8) {
                                            if (main.checkMatrix(main.swine.transform.position.x, "x") == ps.koorWolfX - 1) {
                                                if (main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY || main.checkMatrix(main.swine.transform.position.y, "y") == ps.koorWolfY + 1) {
                                                    if (jenis == 0 || jenis == 4 || jenis == 5 || jenis == 6 || jenis == 10 || jenis == 11 || jenis == 12 || jenis == 13  || jenis == 14 || jenis == 20) {
                                                        if (ps.discovered == false && seen == true) {
                                                            main.detecting = false;
                                                            ps.discovered = true;
                                                        } else {
                                                            
                                                            return;
                                                            
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }

                            } else {
                                // Any probe that matched nothing leaves before the shared tail.
                                return;
                            }
                        } // end bawah

                        // The failure case comes first, so a head contact on a wolf that was
                        // already discovered never restarts the chase.
                        if (fail == true && main.detecting == false) {
                            ps.failed();
                        }

                        else if (ps.discovered == true && fail == false && main.detecting == false &&  ps.waiting == false) {

                            // Reached only when a spotting was made and the wolf is not waiting;
                            // it makes the swine visible before the chase path is built.
                            main.invisibleSwine = false;

                            // The position is saved first because the chase calls below may move
                            // the parent.
                            getX2 = gameObject.transform.parent.transform.position.x;
                            getY2 = gameObject.transform.parent.transform.position.y;

             
                            // Chase path search happens after invisibleSwine is cleared and before
                            // patrolling is switched off.
                            ps.cariJalurPengejaran();
                    

                         
                            // Patrol is switched off and any running wolf animation is ended, so
                            // only the chase drives the wolf from here on.
                            ps.blhPatroli = false;
                            if (ps.animWolf != null) {
                                ps.animWolf.End();
                               
                            }
                            // Puts the parent back at the saved x and y and keeps its current z,
                            // so the wolf stays where it spotted the swine even if the calls above
                            // moved it.
                            gameObject.transform.parent.transform.position = new Vector3(getX2, getY2, gameObject.transform.parent.transform.position.z);

                            // The alert effects are deferred to a coroutine on this component, so
                            // ps.StopAllCoroutines inside it does not stop the coroutine itself.
                            StartCoroutine(delay());

                        } else if (ps.waiting == true) {
                            // A spotting made while the wolf is waiting is undone, and detecting
                            // is opened again so a later contact can be checked anew.
                            ps.discovered = false;
                            main.detecting = true;
                        }


                    } // end scale
                } // end collision

            }
        }

       
    }


    /// <summary>
    /// Alert effects for a spotting: it waits until the end of the frame, then switches the wolf's
    /// animation to "alert" and plays the sound and music changes.
    /// </summary>
    IEnumerator delay() {
        // Lets the rest of the current frame finish before the wolf's animation and coroutines are
        // changed.
        yield return new WaitForEndOfFrame();


        // Any running wolf animation is stopped first so the alert clip starts cleanly.
        ps.gameObject.GetComponent<UIButtonMaxi>().StopAnim();

        // Stops only coroutines started on the wolf's script, such as its own timed routines;
        // delay keeps running because it belongs to this component.
        ps.StopAllCoroutines();

        // The callback is registered before playAnimCode so ps.alertOff runs when the "alert" clip
        // completes.
        ps.gameObject.GetComponent<UIButtonMaxi>().SetAnimCompleteDelegate(ps.alertOff);
        ps.gameObject.GetComponent<UIButtonMaxi>().playAnimCode("alert");

        // The alert sound plays through main.SC whether or not music is enabled.
        main.SC.playAlert();
        // Being spotted is reported to SaveValue for the entry at IDAch index 15.
        SaveValue.Instance.checkRequired(SaveValue.Instance.IDAch[15]);

        // When music is on, the game music is muted and Enemy_Alert plays instead.
        if (SaveValue.Instance.MUSIC) {
            main.BGM_Game.volume = 0;
            main.Enemy_Alert.Play();
            // The alert plays a little quieter than the music setting: with MusicVolume 1.0 it
            // plays at 0.8, and with 0.5 at 0.4.
            main.Enemy_Alert.volume = SaveValue.Instance.MusicVolume / 1.25f;
        }
        

      
    }

}
