namespace PABCSystem {
}
