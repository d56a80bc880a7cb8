-- Schema of RENVITECConfig.mdb, the database that RENVITEC-31-IP Manager keeps beside its exe.
CREATE TABLE DeviceLocation (ID INTEGER PRIMARY KEY AUTOINCREMENT, Mac_Address TEXT, IP_Address TEXT,
    Building TEXT, Room_Num TEXT, Model TEXT, Serial_Num TEXT, Baud_Rate TEXT, Parity TEXT, Mode TEXT,
    Lamp_Hours TEXT, Filter_Life TEXT);
CREATE TABLE ScheduledEvents (ID INTEGER, Event_Date TEXT, Event_Time TEXT, Function TEXT,
    Task_Complete BOOLEAN NOT NULL DEFAULT FALSE);
CREATE TABLE CheckInterval (Interval_Value INTEGER, Threshold_Value INTEGER);
INSERT INTO CheckInterval (Interval_Value, Threshold_Value) VALUES (5, 5);
CREATE TABLE EmailSettings (From_Address TEXT, To_Address TEXT, Smtp_Server TEXT, Smtp_Port TEXT,
    Account_Server TEXT, Password_Server TEXT, Authentic_Server BOOLEAN, Offline BOOLEAN,
    Disconnected BOOLEAN, Power_On BOOLEAN, Power_Off BOOLEAN, Aux_On BOOLEAN, Aux_Off BOOLEAN,
    Relay_On BOOLEAN, Relay_Off BOOLEAN, Source1_On BOOLEAN, Source1_Off BOOLEAN, Source2_On BOOLEAN,
    Source2_Off BOOLEAN, Source3_On BOOLEAN, Source3_Off BOOLEAN);
CREATE TABLE FormatDspString (Model TEXT, Mode TEXT, Header TEXT, Terminal TEXT, MSB TEXT);
