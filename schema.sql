-- The tables of the Chameleon database that dummyReader reads and writes, in their plainest
-- working form, with the agent_status and source tables of the ReaderUtils stand-in.
-- Deleting a team or a score deletes its tags.

CREATE TABLE IF NOT EXISTS sr_users_hub (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    hub_name VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS league (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    code VARCHAR(50) NOT NULL,
    name VARCHAR(255) NOT NULL,
    hubID INT NULL
);

CREATE TABLE IF NOT EXISTS team (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    code VARCHAR(50) NOT NULL,
    name VARCHAR(255) NOT NULL,
    location VARCHAR(255) NOT NULL,
    datafeedID INT NULL,
    leagueID INT NOT NULL
);

CREATE TABLE IF NOT EXISTS team_tag (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    teamID INT NOT NULL,
    `key` VARCHAR(50) NOT NULL,
    `value` VARCHAR(255) NOT NULL,
    `type` VARCHAR(20) NOT NULL,
    FOREIGN KEY (teamID) REFERENCES team (ID) ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS score (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    leagueID INT NOT NULL,
    vteamID INT NOT NULL,
    hteamID INT NOT NULL,
    gamestate VARCHAR(20) NOT NULL,
    vscore VARCHAR(20) NOT NULL,
    hscore VARCHAR(20) NOT NULL,
    status VARCHAR(255) NOT NULL,
    datafeedID INT NULL,
    sourceID INT NOT NULL,
    output TINYINT NOT NULL
);

CREATE TABLE IF NOT EXISTS score_tag (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    scoreID INT NOT NULL,
    `key` VARCHAR(50) NOT NULL,
    `value` VARCHAR(255) NOT NULL,
    `type` VARCHAR(20) NOT NULL,
    FOREIGN KEY (scoreID) REFERENCES score (ID) ON DELETE CASCADE
);

CREATE TABLE IF NOT EXISTS agent_status (
    module VARCHAR(50) NOT NULL PRIMARY KEY,
    active TINYINT NOT NULL,
    message VARCHAR(255) NOT NULL,
    `interval` INT NOT NULL,
    `time` DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS source (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(255) NOT NULL,
    code VARCHAR(50) NOT NULL,
    type VARCHAR(20) NOT NULL,
    url VARCHAR(255) NOT NULL,
    description VARCHAR(255) NULL
);
