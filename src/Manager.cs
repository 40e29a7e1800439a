/*
 * Manager component whose Start and Update Unity hooks are empty.
 */
using UnityEngine;

public class Manager : Base, IManager {

	void Start() {
    }
	
	void Update() {
	
	}
}
