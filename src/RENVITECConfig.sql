-- Schema of RENVITECConfig.mdb, the database that RENVITEC-31-IP Manager keeps beside its exe.
CREATE TABLE DeviceLocation (ID INTEGER PRIMARY KEY AUTOINCREMENT, Mac_Address TEXT, IP_Address TEXT,
    Building TEXT, Room_Num TEXT, Model TEXT, Serial_Num TEXT, Baud_Rate TEXT, Parity TEXT, Mode TEXT,
    Lamp_Hours TEXT, Filter_Life TEXT);
CREATE TABLE ScheduledEvents (ID INTEGER, Event_Date TEXT, Event_Time TEXT, Function TEXT,
    Task_Complete BOOLEAN NOT NULL DEFAULT FALSE);
CREATE TABLE CheckInterval (Interval_Value INTEGER, Threshold_Value INTEGER);
INSERT INTO CheckInterval (Interval_Value, Threshold_Value) VALUES (5, 5);
-- Yes/no columns are never null, as in Access
CREATE TABLE EmailSettings (From_Address TEXT, To_Address TEXT, Smtp_Server TEXT, Smtp_Port TEXT,
    Account_Server TEXT, Password_Server TEXT, Authentic_Server BOOLEAN NOT NULL DEFAULT FALSE,
    Offline BOOLEAN NOT NULL DEFAULT FALSE, Disconnected BOOLEAN NOT NULL DEFAULT FALSE,
    Power_On BOOLEAN NOT NULL DEFAULT FALSE, Power_Off BOOLEAN NOT NULL DEFAULT FALSE,
    Aux_On BOOLEAN NOT NULL DEFAULT FALSE, Aux_Off BOOLEAN NOT NULL DEFAULT FALSE,
    Relay_On BOOLEAN NOT NULL DEFAULT FALSE, Relay_Off BOOLEAN NOT NULL DEFAULT FALSE,
    Source1_On BOOLEAN NOT NULL DEFAULT FALSE, Source1_Off BOOLEAN NOT NULL DEFAULT FALSE,
    Source2_On BOOLEAN NOT NULL DEFAULT FALSE, Source2_Off BOOLEAN NOT NULL DEFAULT FALSE,
    Source3_On BOOLEAN NOT NULL DEFAULT FALSE, Source3_Off BOOLEAN NOT NULL DEFAULT FALSE);
CREATE TABLE FormatDspString (Model TEXT, Mode TEXT, Header TEXT, Terminal TEXT, MSB TEXT);
