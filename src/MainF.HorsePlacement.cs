/*
 * Maps a distance along the course and a sideways offset to a world position and yaw on one of two
 * oval layouts, chosen by RunV.gRacLand being 1 or 3, each made of straights and half-circle bends
 * split at RunV.gRacRoundDistance. CalActualHorPosition takes its inputs from its parameters or
 * from the shared RunV race arrays. It writes the result to lCCNewLookAt for a look-at query, or
 * to lHorsePos, lHorseRot and lHorseCamRot for a horse. For a horse it also advances per-horse
 * MainF fields kept across calls: a lean on bends, a short side bump driven by RunV counters, and
 * a yaw swerve that follows lateral moves. Each of these steps by RunV.gTimeElapsed on every call.
 */
using UnityEngine;
using System;

public partial class MainF : MonoBehaviour {
	
	/// <summary>
	/// lCamOnly takes precedence over lCalPosOnly; when both are false the horse at index lHorse is
	/// placed from the RunV arrays.
	/// </summary>
	public virtual void CalActualHorPosition(int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer, bool lCalPosOnly, float lPosHor, float lPosVer)
	{
		Vector3 lPos = new Vector3(0f,0f,0f);
		
		float lRot = 0;
		float lProgress = 0;
		float lBendProgress = 0;
		float lVer = 0;
		// 0 resets the lean, 1 marks a bend that builds the lean, and 2 marks a straight that
		// eases it off.
		int lCurve = 0;
		int i = 0;
		
		// A camera or look-at call stops after the position step, so only the horse's own call
		// advances the lean, bump and turn state of index lHorse.
		if(lCamOnly){
			lProgress = lHorseHor;
			
			// Index 0 means the first horse in 1..gNoofRacingHorse whose gRacRunStandNo is 7; if
			// none matches, lVer stays 0.
			if(lHorse == 0){
				for(i = 1; i <= RunV.gNoofRacingHorse; i++ ){
					if(RunV.gRacRunStandNo[i] == 7){
						// Adding half of gRunHorseActualHeight offsets the lane position to the
						// horse's centre line.
						lVer = RunV.gRacRunVer[i] + RunV.gRunHorseActualHeight/2f;
						break;
					}
				}
			}else{
				lVer = RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight/2f;
			}
			
		}else if(lCalPosOnly){
			lProgress = lPosHor;
			lVer = lPosVer;
		}else{
			// Example with gRacDistance 1600: while gRacRunHor is below 159000, progress is
			// gRacRunHor minus 215; from there on gRacRunActualHor is used.
			if(RunV.gRacRunHor[lHorse] < (RunV.gRacDistance-10)*100){
				lProgress = RunV.gRacRunHor[lHorse] - 215;
			}else{
				lProgress = RunV.gRacRunActualHor[lHorse];
			}
			
			lVer = RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight/2f;
		}
		
		if(RunV.gRacLand == 1){
			if(lProgress <= (RunV.gRacDistance*100)+5000){
				// A 1000 race is one straight along z and leaves lCurve at 0, so the lean is held
				// at 0.
				if(RunV.gRacDistance == 1000){
					lPos.x = 2980f - lVer;
					lPos.y = 0f;
					lPos.z = lProgress;
					lRot = 180;
				}else if(RunV.gRacDistance == 1200 || RunV.gRacDistance == 1400 || RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800 || RunV.gRacDistance == 2000 || RunV.gRacDistance == 2200 || RunV.gRacDistance == 2400){
					// At progress gRacRoundDistance[4] this straight starts at z 55000, where the
					// bend 1 arc meets it, and z then rises one unit per unit of progress.
					if(lProgress > RunV.gRacRoundDistance[4]){
						lPos.x = 2980f - lVer;
						lPos.y = 0f;
						lPos.z = 55000 + (lProgress - RunV.gRacRoundDistance[4]);
						lRot = 180;
						if(!lCamOnly){
							lCurve = 2;
						}
					}else if(lProgress < RunV.gRacRoundDistance[3]){
						// Only races of 2000 or more have an opening straight. It reaches z 105000
						// at gRacRoundDistance[1], where bend 2 begins.
						if(RunV.gRacDistance >= 2000 && lProgress < RunV.gRacRoundDistance[1]){
							lPos.x = 2980f - lVer;
							lPos.y = 0f;
							lPos.z = 105000 - (RunV.gRacRoundDistance[1] - lProgress);
							lRot = 180;
						}else if(RunV.gRacDistance >= 2000 && lProgress <= RunV.gRacRoundDistance[2]){
							// Scaling by (L + lVer*gPI)/L, with L the half-round length, makes a
							// horse further out cover its whole longer half-circle by the time
							// progress reaches the bend's end. With lVer 0 the factor is 1.
							lBendProgress = (lProgress - RunV.gRacRoundDistance[1]) * (RunV.gRunGrassHalfRoundLength + lVer * RunV.gPI)/RunV.gRunGrassHalfRoundLength;
							float lSubtotalAngle = 0;
							// The radius is measured from the bend's entry point in this lane to
							// lOrigin2 in the XZ plane.
							float lR = Vector2.Distance(new Vector2(31782.4f + lVer, 105000), new Vector2(lOrigin2.x, lOrigin2.z));
							// Arc length over circumference times 360 gives the angle in degrees.
							float lAngle = lBendProgress / (2f * RunV.gPI * lR) * 360;
							
							lSubtotalAngle = lSubtotalAngle + lAngle;
							// Splits the angle into integer and fractional parts so it wraps into
							// 0..360 without losing the fraction; 372.5 becomes 12.5.
							lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
							lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
							// The angle is turned into radians through gPI. At angle 0, sin(90) is
							// 1 and cos(90) is 0, so the point is R to the negative x side of
							// lOrigin2 at the origin's z.
							lPos.x =  lOrigin2.x - lR*Mathf.Sin((lSubtotalAngle + 90)/180f*RunV.gPI);
							lPos.z = lOrigin2.z - lR*Mathf.Cos((lSubtotalAngle + 90)/180f*RunV.gPI);
							lPos.y = 0f;
							// Bend 2 faces 180 degrees further round than bend 1, which uses the
							// plain angle.
							lRot = lSubtotalAngle + 180;
							if(!lCamOnly){
								lCurve = 1;
							}
						}else{
							// The back straight runs toward lower z and reaches z 55000 at
							// gRacRoundDistance[3], the point from which bend 1's radius is
							// measured.
							lPos.x = 31782.4f + lVer;
							lPos.y = 0f;
							lPos.z = 55000 + (RunV.gRacRoundDistance[3] - lProgress);
							lRot = 0;
							if(!lCamOnly){
								lCurve = 2;
							}
						}
					}else if(lProgress >= RunV.gRacRoundDistance[3] && lProgress <= RunV.gRacRoundDistance[4]){
						
						// Bend 1 covers gRacRoundDistance[3] to [4] around lOrigin1 with the same
						// lane scaling.
						lBendProgress = (lProgress - RunV.gRacRoundDistance[3]) * (RunV.gRunGrassHalfRoundLength + lVer * RunV.gPI)/RunV.gRunGrassHalfRoundLength;
						float lSubtotalAngle = 0;
						float lR = Vector2.Distance(new Vector2(31782.4f + lVer, 55000), new Vector2(lOrigin1.x, lOrigin1.z));
						float lAngle = lBendProgress / (2f * RunV.gPI * lR) * 360;
						
						lSubtotalAngle = lSubtotalAngle + lAngle;
						lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
						lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
						// At angle 0, sin(-90) is -1 and cos(-90) is 0, so the point starts R to
						// the positive x side of lOrigin1.
						lPos.x = lOrigin1.x - lR*Mathf.Sin((lSubtotalAngle - 90)/180f*RunV.gPI);
						lPos.z = lOrigin1.z - lR*Mathf.Cos((lSubtotalAngle - 90)/180f*RunV.gPI);
						lPos.y = 0f;
						lRot = lSubtotalAngle;
						if(!lCamOnly){
							lCurve = 1;
						}
					}
				}
			}else{
				
				// Past the finish plus 5000, lGateHide is set and the runout path is used.
				lGateHide = true;
				
				// The runout first goes round bend 2 for one half-round, measured from the finish
				// plus 5000.
				if(lProgress <= (RunV.gRacDistance*100) + 5000 + RunV.gRunGrassHalfRoundLength){
					lBendProgress = (lProgress - ((RunV.gRacDistance*100)+5000)) * (RunV.gRunGrassHalfRoundLength + lVer * RunV.gPI)/RunV.gRunGrassHalfRoundLength;
					float lSubtotalAngle = 0;
					float lR = Vector2.Distance(new Vector2(31782.4f + lVer, 105000), new Vector2(lOrigin2.x, lOrigin2.z));
					float lAngle = lBendProgress / (2 * RunV.gPI * lR) * 360;
					lSubtotalAngle = lSubtotalAngle + lAngle;
					lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
					lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
					lPos.x = lOrigin2.x - lR*Mathf.Sin((lSubtotalAngle + 90)/180f*RunV.gPI);
					lPos.z = lOrigin2.z - lR*Mathf.Cos((lSubtotalAngle + 90)/180f*RunV.gPI);
					lRot = lSubtotalAngle + 180;
					if(!lCamOnly){
						lCurve = 1;
					}
				}else{
					lPos.x = 31782.4f + lVer;
					lPos.y = 0f;
					// This keeps the path continuous. At the end of the runout bend z is 55000 +
					// 50000 = 105000, and it then falls by one per unit of progress.
					lPos.z = 55000 + (RunV.gRacDistance*100) + 5000 + RunV.gRunGrassHalfRoundLength + 50000 - lProgress;
					lRot = 0f;
					if(!lCamOnly){
						lCurve = 2;
					}
				}
			}
			
		}else if(RunV.gRacLand == 3){
			// The dirt layout uses the same scheme with a 4500 margin, the dirt half-round length
			// and lOrigin3/lOrigin4. It has no distance-specific branches, so every dirt race has
			// an opening straight.
			if(lProgress <= (RunV.gRacDistance*100)+4500){
				if(lProgress > RunV.gRacRoundDistance[4]){
					lPos.x = 7137f - lVer;
					lPos.y = 0f;
					lPos.z = 55500 + (lProgress - RunV.gRacRoundDistance[4]);
					lRot = 180;
					if(!lCamOnly){
						lCurve = 2;
					}
				}else if(lProgress < RunV.gRacRoundDistance[3]){
					if(lProgress < RunV.gRacRoundDistance[1]){
						lPos.x = 7137f - lVer;
						lPos.y = 0f;
						lPos.z = 104500 - (RunV.gRacRoundDistance[1] - lProgress);
						lRot = 180;
					}else if(lProgress <= RunV.gRacRoundDistance[2]){
						lBendProgress = (lProgress - RunV.gRacRoundDistance[1]) * (RunV.gRunDirtHalfRoundLength + lVer * RunV.gPI)/RunV.gRunDirtHalfRoundLength;
						float lSubtotalAngle = 0;
						float lR = Vector2.Distance(new Vector2(27625 + lVer, 104500), new Vector2(lOrigin4.x, lOrigin4.z));
						float lAngle = lBendProgress / (2f * RunV.gPI * lR) * 360;
						
						lSubtotalAngle = lSubtotalAngle + lAngle;
						lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
						lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
						lPos.x = lOrigin4.x - lR*Mathf.Sin((lSubtotalAngle + 90)/180f*RunV.gPI);
						lPos.z = lOrigin4.z - lR*Mathf.Cos((lSubtotalAngle + 90)/180f*RunV.gPI);
						lPos.y = 0f;
						lRot = lSubtotalAngle + 180;
						if(!lCamOnly){
							lCurve = 1;
						}
					}else{
						lPos.x = 27625 + lVer;
						lPos.y = 0f;
						lPos.z = 55500 + (RunV.gRacRoundDistance[3] - lProgress);
						lRot = 0;
						if(!lCamOnly){
							lCurve = 2;
						}
					}
				}else if(lProgress >= RunV.gRacRoundDistance[3] && lProgress <= RunV.gRacRoundDistance[4]){
					lBendProgress = (lProgress - RunV.gRacRoundDistance[3]) * (RunV.gRunDirtHalfRoundLength + lVer * RunV.gPI)/RunV.gRunDirtHalfRoundLength;
					float lSubtotalAngle = 0;
					float lR = Vector2.Distance(new Vector2(27625 + lVer, 55500), new Vector2(lOrigin3.x, lOrigin3.z));
					float lAngle = lBendProgress / (2f * RunV.gPI * lR) * 360;
					
					lSubtotalAngle = lSubtotalAngle + lAngle;
					lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
					lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
					lPos.x = lOrigin3.x - lR*Mathf.Sin((lSubtotalAngle - 90)/180f*RunV.gPI);
					lPos.z = lOrigin3.z - lR*Mathf.Cos((lSubtotalAngle - 90)/180f*RunV.gPI);
					lPos.y = 0f;
					lRot = lSubtotalAngle;
					if(!lCamOnly){
						lCurve = 1;
					}
				}
			}else{
				
				lGateHide = true;
				
				if(lProgress <= (RunV.gRacDistance*100) + 4500 + RunV.gRunDirtHalfRoundLength){
					lBendProgress = (lProgress - ((RunV.gRacDistance*100)+4500)) * (RunV.gRunDirtHalfRoundLength + lVer * RunV.gPI)/RunV.gRunDirtHalfRoundLength;
					float lSubtotalAngle = 0;
					float lR = Vector2.Distance(new Vector2(27625 + lVer, 104500), new Vector2(lOrigin4.x, lOrigin4.z));
					float lAngle = lBendProgress / (2 * RunV.gPI * lR) * 360;
					
					lSubtotalAngle = lSubtotalAngle + lAngle;
					lAngle = (float)(lSubtotalAngle - Math.Floor(lSubtotalAngle));
					lSubtotalAngle = (float)(((int)Math.Floor(lSubtotalAngle)) % 360 + lAngle);
					lPos.x = lOrigin4.x - lR*Mathf.Sin((lSubtotalAngle + 90)/180f*RunV.gPI);
					lPos.z = lOrigin4.z - lR*Mathf.Cos((lSubtotalAngle + 90)/180f*RunV.gPI);
					lPos.y = 0f;
					lRot = lSubtotalAngle + 180;
					if(!lCamOnly){
						lCurve = 1;
					}
				}else{
					lPos.x = 27625 + lVer;
					lPos.y = 0f;
					// 55500 + 49000 gives z 104500 at the end of the runout bend, matching that
					// bend's entry point.
					lPos.z = 55500 + (RunV.gRacDistance*100) + 4500 + RunV.gRunDirtHalfRoundLength + 49000 - lProgress;
					lRot = 0f;
					if(!lCamOnly){
						lCurve = 2;
					}
				}
			}
		}
		
		if(lCamOnly){
					
		}else if(lCalPosOnly){
			// A look-at query only fills lCCNewLookAt and leaves every per-horse array untouched.
			lCCNewLookAt.x = lPos.x;
			lCCNewLookAt.y = lPos.y;
			lCCNewLookAt.z = lPos.z;
		}else{
			lHorsePos[lHorse].x = lPos.x;
			lHorsePos[lHorse].y = lPos.y;
			lHorsePos[lHorse].z = lPos.z;
			
			lHorseRot[lHorse].y = lRot;
			
			// This copy happens before the offsets below are applied. The camera therefore gets
			// the track yaw without the swerve, and x and z as left by the previous call.
			lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
			lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
			lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
		}
		if(lCamOnly || lCalPosOnly){
			return;
		}
		// Bends lean toward 4 and straights ease back to 0, both at 10 per 1000 of gTimeElapsed.
		// With 16 per call that is 0.16, so a full lean takes 25 calls. A zero lCurve (the first
		// straight, 1000) sets the lean straight to 0.
		if(lCurve == 1){
			if(lHorseLRRotZ[lHorse] < 4f){
				lHorseLRRotZ[lHorse] += 10*RunV.gTimeElapsed*0.001f;
				if(lHorseLRRotZ[lHorse] > 4f){
					lHorseLRRotZ[lHorse] = 4f;
				}
			}
		} else if(lCurve == 2){
			if(lHorseLRRotZ[lHorse] > 0f){ 
				lHorseLRRotZ[lHorse] -= 10*RunV.gTimeElapsed*0.001f;
				if(lHorseLRRotZ[lHorse] < 0f){
					lHorseLRRotZ[lHorse] = 0;
				}
			}
		}else{
			lHorseLRRotZ[lHorse] = 0f;			
		}
		
		// Each counter counts half swings. Left goes 0 to +1 and back, right goes 0 to -1 and
		// back, with a decrement at each end, so a count of 2 is one full bump. At 40 per 1000 of
		// gTimeElapsed, with 16 per call, each half takes two calls.
		if(RunV.gRacRunLeftBoom[lHorse] > 0){
			if(lHorseLRBoomMoveZ[lHorse] == 0){
				lHorseLRBoomZ[lHorse] += 40*RunV.gTimeElapsed*0.001f;
				if(lHorseLRBoomZ[lHorse] > 1f){
					lHorseLRBoomZ[lHorse] = 1f;
					lHorseLRBoomMoveZ[lHorse] = 1;
					RunV.gRacRunLeftBoom[lHorse]--;
				}
			}else if(lHorseLRBoomMoveZ[lHorse] == 1){
				lHorseLRBoomZ[lHorse] -= 40*RunV.gTimeElapsed*0.001f;
				if(lHorseLRBoomZ[lHorse] < 0f){
					lHorseLRBoomZ[lHorse] = 0;
					lHorseLRBoomMoveZ[lHorse] = 0;
					RunV.gRacRunLeftBoom[lHorse]--;
				}
			}
		}else if(RunV.gRacRunRightBoom[lHorse] > 0){
			if(lHorseLRBoomMoveZ[lHorse] == 0){
				lHorseLRBoomZ[lHorse] -= 40*RunV.gTimeElapsed*0.001f;
				if(lHorseLRBoomZ[lHorse] < -1f){
					lHorseLRBoomZ[lHorse] = -1f;
					lHorseLRBoomMoveZ[lHorse] = 1;
					RunV.gRacRunRightBoom[lHorse]--;
				}
			}else if(lHorseLRBoomMoveZ[lHorse] == 1){
				lHorseLRBoomZ[lHorse] += 40*RunV.gTimeElapsed*0.001f;
				if(lHorseLRBoomZ[lHorse] > 0f){
					lHorseLRBoomZ[lHorse] = 0;
					lHorseLRBoomMoveZ[lHorse] = 0;
					RunV.gRacRunRightBoom[lHorse]--;
				}
			}					
		}else{
			// With no bump pending the offset snaps back to 0; lHorseLRBoomMoveZ keeps its value.
			lHorseLRBoomZ[lHorse] = 0;	
		}
		
		// The roll is the bend lean plus the bump, so it ranges from -1 to 5.
		lHorseRot[lHorse].z = lHorseLRRotZ[lHorse] + lHorseLRBoomZ[lHorse];
		
		// gRacRunTempVer holds the lateral value from the last change. A drop swings the yaw
		// offset up toward 2 and a rise swings it down toward -2, at 20 per 1000 of gTimeElapsed.
		if(RunV.gRacRunTempVer[lHorse] > RunV.gRacRunVer[lHorse]){
			lHorseLRRotY[lHorse] += 20*RunV.gTimeElapsed*0.001f;
			if(lHorseLRRotY[lHorse] > 2f){
				lHorseLRRotY[lHorse] = 2f;
			}
			RunV.gRacRunTempVer[lHorse] = RunV.gRacRunVer[lHorse];
				
		}else if(RunV.gRacRunTempVer[lHorse] < RunV.gRacRunVer[lHorse]){
			lHorseLRRotY[lHorse] -= 20*RunV.gTimeElapsed*0.001f;
			if(lHorseLRRotY[lHorse] < -2f){
				lHorseLRRotY[lHorse] = -2;
			}
			RunV.gRacRunTempVer[lHorse] = RunV.gRacRunVer[lHorse];
			
		}else if(RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse]){
			if(lHorseLRRotY[lHorse] > 0f){
				lHorseLRRotY[lHorse] -= 20*RunV.gTimeElapsed*0.001f;
				if(lHorseLRRotY[lHorse] < 0){
					lHorseLRRotY[lHorse] = 0f;
				}
			}else if(lHorseLRRotY[lHorse] < 0f){ 
				lHorseLRRotY[lHorse] += 20*RunV.gTimeElapsed*0.001f;
				if(lHorseLRRotY[lHorse] > 0){
					lHorseLRRotY[lHorse] = 0;
				}
			}
			RunV.gRacRunTempHor[lHorse] = RunV.gRacRunHor[lHorse];
		}
		
		// The offset is added on top of the track yaw set earlier in this call, so it never
		// accumulates across calls.
		lHorseRot[lHorse].y += lHorseLRRotY[lHorse];
		
	}
}
