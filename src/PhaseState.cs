using System;
using UnityEngine;

/// @file
/// @brief Contains contents of the PhaseState enum.

/// Status values for states of a phase.
public enum PhaseState {
	/// Idle state.
	Inactive,
	/// Start of a phase.
	Start,
	/// Active state.
	Action,
	/// End of a phase.
	Complete
} // PhaseState
