/*
 * Drives a computer-controlled boxer. On start it picks one of seven scripted attack patterns from
 * the loaded scene's build index, waits five seconds, and then loops that pattern forever, raising
 * and lowering a low and a high guard and throwing four punch variants at a PlayerControls
 * instance. Incoming blows arrive through the Hit methods, which read the guard, punching and
 * dodging flags the pattern sets; a clean blow lowers a Slider used as the health bar and credits
 * a Points object. Every frame, Update derives isDown from that slider, drives the knockdown
 * animator bools, advances delayTimer and flags TKO after three knockdowns. The first two
 * knockdowns start GetUp, which restores health and zeroes delayTimer, so this enemy cannot punch
 * again for delayCooldown seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyControls : MonoBehaviour {

	/// <summary>
	/// The animator must define triggers Punch1 to Punch4, BlockLow, BlockHigh, BlockHigh2, HitLow,
	/// HitLow2, HitHigh, HitHigh2, Dodge and Win, plus the GetUp and Knockdown bools, under exactly
	/// these names.
	/// </summary>
	public Animator enemyAnimator;
	/// <summary>
	/// Before every punch this class reads the player's isDown, delayTimer and delayCooldown, and
	/// 0.4 seconds into each swing that passes it calls the player's HitRight or HitLeft.
	/// </summary>
	public PlayerControls playerControls;
	/// <summary>
	/// Seconds that must pass after delayTimer was last zeroed before a punch goes through; with
	/// the default 2, an enemy that has just got up cannot swing for two seconds.
	/// </summary>
	public float delayCooldown = 2f;
	/// <summary>
	/// All of these play through the AudioSource on this GameObject, which must have one, otherwise
	/// GetComponent returns null and each PlayOneShot call throws.
	/// </summary>
	public AudioClip punchSound, punchSound2, blockSound, gruntSound, gruntSound2, knockdownSound, getUpSound, missSound;
	/// <summary>
	/// The FightSequence coroutines write the guard flags and the Hit methods read them.
	/// UpdateHealth rewrites isDown every frame from the health bar, so setting it elsewhere lasts
	/// at most until the next Update. isPunching and isDodging are only read in this class.
	/// </summary>
	public bool isBlockingLow, isBlockingHigh, isPunching, isDown, canFight, isDodging;
	/// <summary>
	/// Grows by Time.deltaTime every frame and is zeroed only by GetUp.
	/// </summary>
	public float delayTimer;
	/// <summary>
	/// Incremented once per blow that empties the health bar; counts 1 and 2 schedule a GetUp, and
	/// 3 or more makes Update set TKO.
	/// </summary>
	public int timesKnockedDown;
	/// <summary>
	/// Holds the most recent GetUp delay in seconds.
	/// </summary>
	public float randomNumber;
	/// <summary>
	/// Once set, nothing in this class clears it.
	/// </summary>
	public bool TKO;
	/// <summary>
	/// punchCount counts swings that passed the punch gate; punchLandedCount counts clean blows
	/// taken by this enemy.
	/// </summary>
	public int punchLandedCount, punchCount;


	/// <summary>
	/// Its value is this enemy's health: ordinary clean blows subtract 1, SuperPunchHit subtracts
	/// 3, GetUp resets it to 18 and Update caps it at 20.
	/// </summary>
	public Slider healthBar;
	/// <summary>
	/// Hidden whenever the health bar reads zero or less, shown otherwise.
	/// </summary>
	public GameObject fillArea;
	/// <summary>
	/// Credited twice per clean blow on this enemy, through AddPlayerPoints and AddSuperPoints.
	/// </summary>
	public Points points;


	void Awake() {
	}

	// Use this for initialization
	void Start () {
		// Resetting timesKnockedDown after the coroutine is queued is harmless, because the chain
		// waits five seconds before doing anything.
		SelectFighting ();
		timesKnockedDown = 0;
	}

	/// <summary>
	/// Nothing here stops an earlier chain, so calling this again while a pattern runs starts a
	/// second chain alongside the first.
	/// </summary>
	public void SelectFighting () {
		// Application.loadedLevel is the build index of the loaded scene. The mapping is out of
		// order: 6 runs FightSequence4, 7 runs 3, 8 runs 2, 9 runs 5, 10 runs 6, 11 runs 7, and
		// any other index runs FightSequence1.
		if (Application.loadedLevel == 6) {
				StartCoroutine (BeginFighting2 ());
			} else if (Application.loadedLevel == 7) {
				StartCoroutine (BeginFighting3 ());
			} else if (Application.loadedLevel == 8) {
				StartCoroutine (BeginFighting4 ());
			} else if (Application.loadedLevel == 9) {
				StartCoroutine (BeginFighting5 ());
			} else if (Application.loadedLevel == 10) {
				StartCoroutine (BeginFighting6 ());
			} else if (Application.loadedLevel == 11) {
				StartCoroutine (BeginFighting7 ());
			} else {
				StartCoroutine (BeginFighting ());
			}
	}
		



	/// <summary>
	/// Every BeginFighting variant is the same five-second idle before the fight and differs only
	/// in the sequence it hands off to. WaitForSeconds counts scaled time, so a Time.timeScale of
	/// zero holds the fight back.
	/// </summary>
	public IEnumerator BeginFighting() {
		yield return new WaitForSeconds (5f);
		StartCoroutine(FightSequence1 ());
	}

	public IEnumerator BeginFighting2() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 6.
		StartCoroutine(FightSequence4 ());
	}

	public IEnumerator BeginFighting3() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 7.
		StartCoroutine(FightSequence3 ());
	}

	public IEnumerator BeginFighting4() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 8.
		StartCoroutine(FightSequence2 ());
	}

	public IEnumerator BeginFighting5() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 9.
		StartCoroutine(FightSequence5 ());
	}

	public IEnumerator BeginFighting6() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 10.
		StartCoroutine(FightSequence6 ());
	}
	public IEnumerator BeginFighting7() {
		yield return new WaitForSeconds (5f);
		// Reached for scene index 11.
		StartCoroutine(FightSequence7 ());
	}


	//First Enemy! --------------------------------------
	public IEnumerator FightSequence1() {
		// Every FightSequence follows the same shape: set guards, wait, start a punch, set guards
		// again, and so on. canFight is checked after each wait, so clearing it from outside ends
		// the chain at the next step, and the last step restarts the sequence as a new coroutine
		// rather than looping in place.
		canFight = true;
		if (canFight == true) {
		isBlockingLow = true;
		isBlockingHigh = true;
		// With both guards up, low, high and super blows are all blocked for these two seconds.
		yield return new WaitForSeconds (2f);
		if (canFight == true) {
			// The punch runs as its own coroutine, so the sequence does not wait for it. The
			// guards drop in the same frame, leaving the enemy open for the next five seconds
			// whether or not the swing passed its gate.
			StartCoroutine(leftPunch());
			isBlockingLow = false;
			isBlockingHigh = false;

			yield return new WaitForSeconds (5f);
			if (canFight == true) {
				isBlockingLow = true;
				isBlockingHigh = true;
				yield return new WaitForSeconds (2f);
				if (canFight == true) {
					StartCoroutine(rightPunch());
					isBlockingLow = false;
					isBlockingHigh = false;

					yield return new WaitForSeconds (5f);
					if (canFight == true) {
						isBlockingLow = true;
						isBlockingHigh = true;
						yield return new WaitForSeconds (2f);
						if (canFight == true) {
							StartCoroutine(leftPunch());
							isBlockingLow = false;
							isBlockingHigh = false;

							yield return new WaitForSeconds (5f);
							// One cycle lasts 2+5+2+5+2+5 = 21 seconds with three punch attempts.
							// The restart sets canFight back to true, so the loop only ends if
							// canFight is false at one of the checks.
							StartCoroutine (FightSequence1 ());
						}
					}

				}
			}
		}

	}
}

	//Third Enemy!------------------------------------------ (which is really the 2nd enemy)
	public IEnumerator FightSequence2() {

		// This is the only pattern that opens with both guards down.
		canFight = true;
		if (canFight == true) {
			isBlockingLow = false;
			isBlockingHigh = false;
			yield return new WaitForSeconds (2f);
			if (canFight == true) {
				StartCoroutine(leftPunch());
				isBlockingLow = false;
				isBlockingHigh = false;

				yield return new WaitForSeconds (3f);
				if (canFight == true) {
					StartCoroutine(fourthPunch());
					isBlockingLow = true;
					isBlockingHigh = true;
					yield return new WaitForSeconds (1f);
					if (canFight == true) {
						StartCoroutine(thirdPunch());
						isBlockingLow = false;
						isBlockingHigh = false;

						yield return new WaitForSeconds (4f);
						if (canFight == true) {
							StartCoroutine(rightPunch());
							// Mixed guard: for the next three seconds low blows are blocked and
							// high blows land.
							isBlockingLow = true;
							isBlockingHigh = false;

							yield return new WaitForSeconds (3f);
							if (canFight == true) {
								StartCoroutine(fourthPunch());
								isBlockingLow = false;
								isBlockingHigh = true;

								yield return new WaitForSeconds (4f);
								if (canFight == true) {
									StartCoroutine(leftPunch());
									isBlockingLow = true;
									isBlockingHigh = true;
									yield return new WaitForSeconds (1f);
									if (canFight == true) {
										StartCoroutine(rightPunch());
										isBlockingLow = true;
										isBlockingHigh = false;

										yield return new WaitForSeconds (3f);
										// Cycle: 2+3+1+4+3+4+1+3 = 21 seconds with seven punch
										// attempts.
										StartCoroutine (FightSequence2 ());
									}
								}
							}
						}
					}
				}
			}
		}
	}

	//Second Enemy!!---------------------------------------- (which is really the 3rd enemy)
	public IEnumerator FightSequence3() {
		// At 3+3+2+3+2+1+4+3+4+1+4+2+4+2 = 38 seconds per cycle with ten punch attempts, this is
		// the longest pattern here.
		canFight = true;
		if (canFight == true) {
			isBlockingLow = true;
			isBlockingHigh = true;
			yield return new WaitForSeconds (3f);
			if (canFight == true) {
				StartCoroutine(thirdPunch());
				isBlockingLow = false;
				isBlockingHigh = false;

				yield return new WaitForSeconds (3f);
				if (canFight == true) {
					isBlockingLow = true;
					isBlockingHigh = true;
					yield return new WaitForSeconds (2f);
					if (canFight == true) {
						StartCoroutine(fourthPunch());
						isBlockingLow = false;
						isBlockingHigh = false;

						yield return new WaitForSeconds (3f);
						if (canFight == true) {
							isBlockingLow = true;
							isBlockingHigh = true;
							yield return new WaitForSeconds (2f);
							if (canFight == true) {
								StartCoroutine(rightPunch());
								isBlockingLow = false;
								isBlockingHigh = false;

								// A one-second gap: rightPunch and leftPunch start a second apart,
								// and the guards stay down through both.
								yield return new WaitForSeconds (1f);
								if (canFight == true) {
									StartCoroutine(leftPunch());
									isBlockingLow = false;
									isBlockingHigh = false;

									yield return new WaitForSeconds (4f);
									if (canFight == true) {
										StartCoroutine(thirdPunch());
										isBlockingLow = true;
										isBlockingHigh = true;

										yield return new WaitForSeconds (3f);
										if (canFight == true) {
											StartCoroutine(leftPunch());
											isBlockingLow = false;
											isBlockingHigh = false;

											yield return new WaitForSeconds (4f);
											if (canFight == true) {
												StartCoroutine(thirdPunch());
												isBlockingLow = false;
												isBlockingHigh = false;

												yield return new WaitForSeconds (1f);
												if (canFight == true) {
													StartCoroutine(fourthPunch());
													isBlockingLow = false;
													isBlockingHigh = false; 

													yield return new WaitForSeconds (4f);
													if (canFight == true) {
														isBlockingLow = true;
														isBlockingHigh = true; 
														yield return new WaitForSeconds (2f);
														if (canFight == true) {
															StartCoroutine (rightPunch ());
															isBlockingLow = false;
															isBlockingHigh = false; 

															yield return new WaitForSeconds (4f);
															if (canFight == true) {
																StartCoroutine (leftPunch ());
																isBlockingLow = true;
																isBlockingHigh = false; 
																yield return new WaitForSeconds (2f);
																StartCoroutine (FightSequence3 ());
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	//Fourth Enemy!!---------------------------------------- (really 4th enemy)
		public IEnumerator FightSequence4() {
			// Every step of this pattern sets isBlockingHigh to false, so its own flags never
			// block HitHigh, HitHigh2 or SuperPunchHit. The low guard drops only after each
			// thirdPunch. Cycle: 36 seconds with ten punch attempts.
			canFight = true;
			if(canFight == true) {
				isBlockingLow = true;
				isBlockingHigh = false;
				yield return new WaitForSeconds (3f);
				if (canFight == true) {
					StartCoroutine(leftPunch());
					isBlockingLow = true;
					isBlockingHigh = false;

					yield return new WaitForSeconds (2f);
					if (canFight == true) {
						StartCoroutine(fourthPunch());
						isBlockingLow = true;
						isBlockingHigh = false;

						yield return new WaitForSeconds (2f);
						if (canFight == true) {
							StartCoroutine(rightPunch());
							isBlockingLow = true;
							isBlockingHigh = false;

							yield return new WaitForSeconds (3f);
							// Steps like this one throw nothing; they only hold the guards for two
							// more seconds, which spaces the punches out.
							if (canFight == true) {
								isBlockingLow = true;
								isBlockingHigh = false;

								yield return new WaitForSeconds (2f);
								if (canFight == true) {
									StartCoroutine(leftPunch());
									isBlockingLow = true;
									isBlockingHigh = false;

									yield return new WaitForSeconds (2f);
									if (canFight == true) {
										StartCoroutine(fourthPunch());
										isBlockingLow = true;
										isBlockingHigh = false;

										yield return new WaitForSeconds (3f);
										if (canFight == true) {
											isBlockingLow = true;
											isBlockingHigh = false;

											yield return new WaitForSeconds (2f);
											if (canFight == true) {
												StartCoroutine(rightPunch());
												isBlockingLow = true;
												isBlockingHigh = false;

												yield return new WaitForSeconds (4f);
												if (canFight == true) {
													StartCoroutine(thirdPunch());
													isBlockingLow = false;
													isBlockingHigh = false;

													yield return new WaitForSeconds (3f);
													if (canFight == true) {
														isBlockingLow = true;
														isBlockingHigh = false;

														yield return new WaitForSeconds (2f);
														if (canFight == true) {
															StartCoroutine(fourthPunch());
															isBlockingLow = true;
															isBlockingHigh = false;

															yield return new WaitForSeconds (2f);
															if(canFight == true) {
															StartCoroutine(rightPunch());
															isBlockingLow = true;
															isBlockingHigh = false;

															yield return new WaitForSeconds (4f);
															if (canFight == true) {
																StartCoroutine (thirdPunch ());
																isBlockingLow = false;
																isBlockingHigh = false;

																yield return new WaitForSeconds (2f);
																StartCoroutine (FightSequence4 ());
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	//Fifth Enemy! ---------------------------------------------------------------
	public IEnumerator FightSequence5() {
		// Cycle: 2+3+2+4+3+1+2+4 = 21 seconds with seven punch attempts.
		canFight = true;
		if (canFight == true) {
			isBlockingLow = true;
			isBlockingHigh = true;
			yield return new WaitForSeconds (2f);
			if(canFight == true) {
				StartCoroutine(leftPunch());
				isBlockingLow = false;
				isBlockingHigh = false;

				yield return new WaitForSeconds (3f);
				if (canFight == true) {
					StartCoroutine(fourthPunch());
					isBlockingLow = true;
					isBlockingHigh = true;

					yield return new WaitForSeconds (2f);
					if (canFight == true) {
						StartCoroutine(thirdPunch());
						isBlockingLow = true;
						isBlockingHigh = false;

						yield return new WaitForSeconds (4f);
						if (canFight == true) {
							StartCoroutine(rightPunch());
							isBlockingLow = true;
							isBlockingHigh = false;
			
							yield return new WaitForSeconds (3f);
							if (canFight == true) {
								StartCoroutine(fourthPunch());
								isBlockingLow = false;
								isBlockingHigh = false;

								yield return new WaitForSeconds (1f);
								if (canFight == true) {
									StartCoroutine(thirdPunch());
									isBlockingLow = true;
									isBlockingHigh = false;

									yield return new WaitForSeconds (2f);
									if (canFight == true) {
										StartCoroutine(leftPunch());
										isBlockingLow = true;
										isBlockingHigh = true;

										yield return new WaitForSeconds (4f);
										StartCoroutine (FightSequence5 ());
									}
								}
							}
						}
					}
				}
			}
		}
	}

	//Sixth Enemy!!--------------------------------------------
	public IEnumerator FightSequence6() {
		// Cycle: 31 seconds with twelve punch attempts, the most densely packed opening of the
		// patterns.
		canFight = true;
		if (canFight == true) {
			isBlockingLow = true;
			isBlockingHigh = true;
			yield return new WaitForSeconds (3f);
			if (canFight == true) {
				StartCoroutine(thirdPunch());
				isBlockingLow = false;
				isBlockingHigh = false;

				yield return new WaitForSeconds (2f);
				if (canFight == true) {
					StartCoroutine(thirdPunch());
					isBlockingLow = false;
					isBlockingHigh = false;

					yield return new WaitForSeconds (1f);
					if (canFight == true) {
						StartCoroutine(fourthPunch());
						isBlockingLow = true;
						isBlockingHigh = true;

						yield return new WaitForSeconds (3f);
						if (canFight == true) {
							StartCoroutine(leftPunch());
							isBlockingLow = true;
							isBlockingHigh = true;

							// The next four punches start one second apart, alternating right and
							// left, with the guards flipping between steps.
							yield return new WaitForSeconds (1f);
							if (canFight == true) {
								StartCoroutine(rightPunch());
								isBlockingLow = false;
								isBlockingHigh = false;

								yield return new WaitForSeconds (1f);
								if (canFight == true) {
									StartCoroutine(leftPunch());
									isBlockingLow = false;
									isBlockingHigh = false;

									yield return new WaitForSeconds (1f);
									if (canFight == true) {
										StartCoroutine(rightPunch());
										isBlockingLow = true;
										isBlockingHigh = true;

										yield return new WaitForSeconds (1f);
										if (canFight == true) {
											StartCoroutine(leftPunch());
											isBlockingLow = false;
											isBlockingHigh = false;

											yield return new WaitForSeconds (3f);
											if(canFight == true)  {
												isBlockingLow = true;
												isBlockingHigh = true;
												yield return new WaitForSeconds (2f);
												if (canFight == true) {
													StartCoroutine (thirdPunch ());
													isBlockingLow = true;
													isBlockingHigh = false;

													yield return new WaitForSeconds (3f);
													if (canFight == true) {
														isBlockingLow = false;
														isBlockingHigh = false;
														yield return new WaitForSeconds (2f);
														if (canFight == true) {
															StartCoroutine (leftPunch ());
															isBlockingLow = false;
															isBlockingHigh = true;

															yield return new WaitForSeconds (3f);
															if (canFight == true) {
																StartCoroutine (rightPunch ());
																isBlockingLow = false;
																isBlockingHigh = false;

																yield return new WaitForSeconds (3f);
																if (canFight == true) {
																	StartCoroutine (leftPunch ());
																	isBlockingLow = false;
																	isBlockingHigh = false;

																	yield return new WaitForSeconds (2f);
																	StartCoroutine (FightSequence6 ());
																}
															}
														}
													}
												}
											}


										}
									}
								}
							}

						}
					}
				}
			}
		}
	}


	//Seventh Enemy!! -----------------------------------------------------------
	public IEnumerator FightSequence7() {
		// Cycle: 36.4 seconds with sixteen punch attempts, the most of any pattern.
		canFight = true;
		if (canFight == true) {
			isBlockingLow = true;
			isBlockingHigh = true;
			yield return new WaitForSeconds (2f);
			if (canFight == true) {
				StartCoroutine(thirdPunch());
				isBlockingLow = false;
				isBlockingHigh = false;

				yield return new WaitForSeconds (3f);
				if (canFight == true) {
					StartCoroutine(rightPunch());
					isBlockingLow = true;
					isBlockingHigh = true;

					yield return new WaitForSeconds (2f);
					if (canFight == true) {
						StartCoroutine(leftPunch());
						isBlockingLow = false;
						isBlockingHigh = false;

						yield return new WaitForSeconds (3f);
						if (canFight == true) {
							isBlockingLow = true;
							isBlockingHigh = true;
							yield return new WaitForSeconds (2f);

							if (canFight == true) {
								StartCoroutine(thirdPunch());
								isBlockingLow = false;
								isBlockingHigh = false;

								// A flurry: thirdPunch and fourthPunch alternate 0.6 seconds
								// apart, five swings in 2.4 seconds, mostly with both guards up.
								// Each swing still has to pass delayTimer and the player's own
								// cooldown at the moment it starts.
								yield return new WaitForSeconds (0.6f);
								if (canFight == true) {
									StartCoroutine(fourthPunch());
									isBlockingLow = true;
									isBlockingHigh = true;

									yield return new WaitForSeconds (0.6f);
									if (canFight == true) {
										StartCoroutine(thirdPunch());
										isBlockingLow = true;
										isBlockingHigh = true;

										yield return new WaitForSeconds (0.6f);
										if (canFight == true) {
											StartCoroutine(fourthPunch());
											isBlockingLow = true;
											isBlockingHigh = true;

											yield return new WaitForSeconds (0.6f);
											if (canFight == true) {
												StartCoroutine(thirdPunch());
												isBlockingLow = true;
												isBlockingHigh = true;

												yield return new WaitForSeconds (1f);
												if (canFight == true) {
													isBlockingLow = false;
													isBlockingHigh = false;
													yield return new WaitForSeconds (3f);
													if (canFight == true) {
														StartCoroutine (rightPunch ());
														isBlockingLow = false;
														isBlockingHigh = false;

														yield return new WaitForSeconds (2f);
														if (canFight == true) {
															isBlockingLow = true;
															isBlockingHigh = true;
															yield return new WaitForSeconds (2f);
															if (canFight == true) {
																StartCoroutine (leftPunch ());
																isBlockingLow = false;
																isBlockingHigh = false;

																yield return new WaitForSeconds (3f);
																if (canFight == true) {
																	StartCoroutine (rightPunch ());
																	isBlockingLow = false;
																	isBlockingHigh = false;

																	yield return new WaitForSeconds (2f);
																	if (canFight == true) {
																		StartCoroutine (thirdPunch ());
																		isBlockingLow = false;
																		isBlockingHigh = false;

																		yield return new WaitForSeconds (1f);
																		if (canFight == true) {
																			StartCoroutine (fourthPunch ());
																			isBlockingLow = false;
																			isBlockingHigh = false;

																			yield return new WaitForSeconds (1f);
																			if (canFight == true) {
																				StartCoroutine (thirdPunch ());
																				isBlockingLow = false;
																				isBlockingHigh = false;

																				yield return new WaitForSeconds (4f);
																				if (canFight == true) {
																					StartCoroutine (leftPunch ());
																					isBlockingLow = false;
																					isBlockingHigh = false;

																					yield return new WaitForSeconds (2f);
																					if (canFight == true) {
																						StartCoroutine (thirdPunch ());
																						isBlockingLow = true;
																						isBlockingHigh = false;
																						yield return new WaitForSeconds (1f);
																						StartCoroutine (FightSequence7 ());
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}


//Functions
	public IEnumerator rightPunch() {

		// Each guard branch is empty, so the swing is skipped silently when the player is down,
		// when this enemy's delayTimer has not passed delayCooldown, when this enemy is down, or
		// when the player's delayTimer has not passed its delayCooldown. A skipped swing still
		// uses up its step in the sequence but is not added to punchCount.
		if (playerControls.isDown == true) {
		} else if (delayTimer <= delayCooldown) {
		} else if (isDown == true) {
		} else if (playerControls.delayTimer <= playerControls.delayCooldown) {
		} else {
			// Counted before the wait, so the swing is in punchCount whatever the player's
			// HitRight does with it.
			AddPunchCount ();
			enemyAnimator.SetTrigger ("Punch1");
			// The 0.4 seconds gives the Punch1 animation time to reach contact. The gate above is
			// not checked again after this wait.
			yield return new WaitForSeconds (0.4f);
			playerControls.HitRight ();
		}
	}
	public IEnumerator leftPunch() {

		// Same gate as rightPunch with the last two checks swapped, which changes nothing because
		// every guard branch is empty; this hit goes to the player's left.
		if (playerControls.isDown == true) {
		} else if (delayTimer <= delayCooldown) {
		} else if (playerControls.delayTimer <= playerControls.delayCooldown) {
		} else if (isDown == true) {
		} else {
			AddPunchCount ();
			enemyAnimator.SetTrigger ("Punch2");
			yield return new WaitForSeconds(0.4f);
			playerControls.HitLeft ();
		}
	}
	/// <summary>
	/// Plays Punch3 but lands through HitLeft, like leftPunch.
	/// </summary>
	public IEnumerator thirdPunch() {
		if (playerControls.isDown == true) {
		} else if (delayTimer <= delayCooldown) {
		} else if (playerControls.delayTimer <= playerControls.delayCooldown) {
		} else if (isDown == true) {
		} else {
			AddPunchCount ();
			enemyAnimator.SetTrigger ("Punch3");
			yield return new WaitForSeconds(0.4f);
			playerControls.HitLeft ();
		}
	}
	/// <summary>
	/// Plays Punch4 and lands through HitRight, like rightPunch.
	/// </summary>
	public IEnumerator fourthPunch() {
		if (playerControls.isDown == true) {
		} else if (delayTimer <= delayCooldown) {
		} else if (playerControls.delayTimer <= playerControls.delayCooldown) {
		} else if (isDown == true) {
		} else {
			AddPunchCount ();
			enemyAnimator.SetTrigger ("Punch4");
			yield return new WaitForSeconds(0.4f);
			playerControls.HitRight ();
		}
	}
			

	/// <summary>
	/// Handles a low blow on this enemy. The outcomes are tried in order: a downed enemy ignores
	/// it, isBlockingLow plays a block, isPunching swallows it silently, isDodging plays a miss,
	/// and otherwise it lands. The block sound comes 0.4 seconds late but the miss sound plays at
	/// once.
	/// </summary>
	public IEnumerator HitLow() {
		if (isDown == true) {
		} else if (isBlockingLow) {
			enemyAnimator.SetTrigger ("BlockLow");
			yield return new WaitForSeconds(0.4f);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (blockSound, 0.8f);
		} else if (isPunching == true) {

		} else if (isDodging == true) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (missSound, 0.3f);
		}  else {
			// Damage waits 0.4 seconds. The flags above were read before this wait, so a guard
			// raised in the meantime no longer stops the blow.
			yield return new WaitForSeconds(0.4f);
			// A blow landing after another has emptied the bar does nothing, as on a fighter who is down.
			if (healthBar.value <= 0) yield break;
			AddPunchLandedCount (); //for percent game
			points.AddPlayerPoints();  //parallel count 
			points.AddSuperPoints();  //parallel count 
			enemyAnimator.SetTrigger ("HitLow");
			// Worked case: at value 1 this makes 0, the check below sees the knockdown, and
			// UpdateHealth marks isDown on the next frame, which then turns away further blows.
			healthBar.value--;
			gameObject.GetComponent<AudioSource>().PlayOneShot (punchSound, 0.3f);
			gameObject.GetComponent<AudioSource>().PlayOneShot (gruntSound, 0.3f);
			if (healthBar.value <= 0) {
				// On the blow that knocks the enemy down, HitLow is triggered a second time.
				enemyAnimator.SetTrigger ("HitLow");
				StartCoroutine(KnockoutSound());
				timesKnockedDown++;
				// The first and second knockdowns (count 1 and 2) schedule a recovery; the third
				// leaves the enemy down, and Update then sets TKO.
				if (timesKnockedDown <= 2) {
					StartCoroutine (GetUp ());
				}
			}

		}
	}

	/// <summary>
	/// Same flow as HitLow, also guarded by isBlockingLow, but with the HitLow2 trigger and
	/// punchSound2.
	/// </summary>
	public IEnumerator HitLow2() {
		if (isDown == true) {
		} else if(isBlockingLow) {
			enemyAnimator.SetTrigger ("BlockLow");
			yield return new WaitForSeconds(0.4f);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (blockSound, 0.8f);
		} else if (isPunching == true) {

		} else if (isDodging == true) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (missSound, 0.3f);
		} else  {
			yield return new WaitForSeconds(0.4f);
			if (healthBar.value <= 0) yield break;
			AddPunchLandedCount (); //for percent game
			points.AddPlayerPoints();  //parallel count 
			points.AddSuperPoints();  //parallel count 
			enemyAnimator.SetTrigger ("HitLow2");
			healthBar.value--;
			gameObject.GetComponent<AudioSource>().PlayOneShot (punchSound2, 0.3f);
			gameObject.GetComponent<AudioSource>().PlayOneShot (gruntSound, 0.3f);
			if (healthBar.value <= 0) {
				enemyAnimator.SetTrigger ("HitLow2");
				StartCoroutine(KnockoutSound());
				timesKnockedDown++;
				if (timesKnockedDown <= 2) {
					StartCoroutine(GetUp());
				}
			}

		}
	}

	/// <summary>
	/// High-blow version, guarded by isBlockingHigh; unlike the low versions, it does not repeat
	/// its hit trigger on the blow that knocks the enemy down.
	/// </summary>
	public IEnumerator HitHigh() {
		if (isDown == true) {

		} else if(isBlockingHigh) {
			enemyAnimator.SetTrigger ("BlockHigh");
			yield return new WaitForSeconds(0.4f);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (blockSound, 0.8f);
		} else if (isPunching == true) {

		} else if (isDodging == true) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (missSound, 0.3f);
		}else {
			yield return new WaitForSeconds(0.4f);
			if (healthBar.value <= 0) yield break;
			AddPunchLandedCount (); //for percent game
			points.AddPlayerPoints();  //parallel count 
			points.AddSuperPoints();  //parallel count 
			enemyAnimator.SetTrigger ("HitHigh");
			healthBar.value--;
			gameObject.GetComponent<AudioSource>().PlayOneShot (punchSound2, 0.3f);
			gameObject.GetComponent<AudioSource>().PlayOneShot (gruntSound2, 0.3f);
			if (healthBar.value <= 0) {
				StartCoroutine(KnockoutSound());
				timesKnockedDown++;
				if (timesKnockedDown <= 2) {
					StartCoroutine (GetUp ());
				}
			}
		}
	}

	/// <summary>
	/// Like HitHigh, but with the BlockHigh2 and HitHigh2 triggers, punchSound, and a louder 0.5
	/// miss sound.
	/// </summary>
	public IEnumerator HitHigh2() {
		if (isDown == true) {
		} else if (isBlockingHigh) {
			enemyAnimator.SetTrigger ("BlockHigh2");
			yield return new WaitForSeconds(0.4f);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (blockSound, 0.8f);
		} else if (isPunching == true) {

		} else if (isDodging == true) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (missSound, 0.5f);
		} else {
			yield return new WaitForSeconds(0.4f);
			if (healthBar.value <= 0) yield break;
			AddPunchLandedCount (); //for percent game
			points.AddPlayerPoints();  //parallel count 
			points.AddSuperPoints();  //parallel count 
			enemyAnimator.SetTrigger ("HitHigh2");
			healthBar.value--;
			gameObject.GetComponent<AudioSource>().PlayOneShot (punchSound, 0.3f);
			gameObject.GetComponent<AudioSource>().PlayOneShot (gruntSound2, 0.3f);
			if (healthBar.value <= 0) {
				StartCoroutine(KnockoutSound());
				timesKnockedDown++;
				if (timesKnockedDown <= 2) {
					StartCoroutine (GetUp ());
				}
			}
		}
	}
	/// <summary>
	/// A super blow: only the high guard blocks it, damage comes after 0.6 seconds instead of 0.4,
	/// and it costs three points of health instead of one.
	/// </summary>
	public IEnumerator SuperPunchHit(){
		if (isDown == true) {
		} else if (isBlockingHigh) {
			enemyAnimator.SetTrigger ("BlockHigh2");
			yield return new WaitForSeconds(0.4f);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (blockSound, 0.8f);
		} else if (isPunching == true) {

		} else if (isDodging == true) {
			gameObject.GetComponent<AudioSource> ().PlayOneShot (missSound, 0.3f);
		} else {
			yield return new WaitForSeconds(0.6f);
			if (healthBar.value <= 0) yield break;
			AddPunchLandedCount (); //for percent game
			points.AddPlayerPoints();  //parallel count 
			points.AddSuperPoints();  //parallel count 
			enemyAnimator.SetTrigger ("HitHigh2");
			// From health 2 this goes below zero. The Slider keeps value within its minValue and
			// maxValue, and any result at or below zero counts as exactly one knockdown below.
			healthBar.value -= 3;
			gameObject.GetComponent<AudioSource>().PlayOneShot (punchSound2, 0.3f);
			gameObject.GetComponent<AudioSource>().PlayOneShot (gruntSound, 0.3f);
			if (healthBar.value <= 0) {
				StartCoroutine(KnockoutSound());
				timesKnockedDown++;
				if (timesKnockedDown <= 2) {
					StartCoroutine (GetUp ());
				}
			}
		}
	}

	/// <summary>
	/// Only fires the Dodge trigger; it leaves isDodging, which the Hit methods read, as it is.
	/// </summary>
	public void Dodge() {
		enemyAnimator.SetTrigger ("Dodge");

	}

	public void AddPunchLandedCount() {
		punchLandedCount++;
	}
	/// <summary>
	/// Called from each punch coroutine once its gate passes.
	/// </summary>
	public void AddPunchCount() {
		punchCount++;
	}
	/// <summary>
	/// Plays 0.2 seconds after the blow that caused the knockdown; each knockdown starts its own
	/// instance.
	/// </summary>
	public IEnumerator KnockoutSound() {
		yield return new WaitForSeconds (0.2f);
		gameObject.GetComponent<AudioSource>().PlayOneShot (knockdownSound, 0.2f);
	}

	public IEnumerator GetUp() {
			// Random.Range with float bounds returns a value from 2 to 9, so the enemy stays down
			// that many seconds before health returns to 18.
			randomNumber = Random.Range (2f, 9f);
			yield return new WaitForSeconds (randomNumber);
			gameObject.GetComponent<AudioSource> ().PlayOneShot (getUpSound, 0.2f);
			// Update would also clear isDown on the next frame once value is 18. The GetUp and
			// Knockdown bools are set here because Update only writes them while the enemy is
			// down.
			isDown = false;
			enemyAnimator.SetBool ("GetUp", true);
			enemyAnimator.SetBool ("Knockdown", false);
			healthBar.value = 18;
			// Zeroing delayTimer blocks this enemy's punches for the next delayCooldown seconds, 2
			// by default.
			delayTimer = 0;
	}
		/// <summary>
		/// Makes health the single source of isDown: each frame, zero or less means down with the
		/// fill hidden, and anything above means up.
		/// </summary>
		public void UpdateHealth() {
			if (healthBar.value <= 0) {
				fillArea.SetActive (false);
				isDown = true;
			} else {
				fillArea.SetActive (true);
				isDown = false;
			}
		}

		/// <summary>
		/// Only fires the Win trigger; it changes no fight state.
		/// </summary>
		public void EnemyWin() {
			enemyAnimator.SetTrigger ("Win");
		}
		
		void Update () {
		// Runs first, so the isDown read below reflects this frame's health.
		UpdateHealth();
			delayTimer += Time.deltaTime;

		// Rewritten every frame while the enemy is down, which holds the knockdown pose until
		// GetUp raises health.
		if(isDown == true){
			enemyAnimator.SetBool ("GetUp", false);
			enemyAnimator.SetBool ("Knockdown", true);
		}

			// Caps health at 20, two above the value GetUp restores.
			if (healthBar.value >= 20) {
				healthBar.value = 20;
			}
				// After the third knockdown no GetUp is scheduled, health stays at or below zero,
				// and TKO stays true from then on.
				if (timesKnockedDown >= 3) {
					TKO = true;
				}
		}

}
