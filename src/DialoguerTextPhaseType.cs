/// @file
/// @brief Contains contents of the DialoguerTextPhase enum.

/// Represents the type of text phase to create.
public enum DialoguerTextPhaseType {
	/// Displays a text message, usually paired with a BranchedText phase.
	Text,
	/// Displays a text message, offers branching dialogue.
	BranchedText
} // DialoguerTextPhaseType
